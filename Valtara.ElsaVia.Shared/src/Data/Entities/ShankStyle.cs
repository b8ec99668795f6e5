/*
 * Maps a ShankStyles row with a name and an IsActive flag; unlike ShankStyleMatch, it derives from
 * no base class. ID reads and writes ShankStyleID and is excluded from XML.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("ShankStyles")]
    public class ShankStyle : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ShankStyleID;
            }
            set
            {
                ShankStyleID = value;
            }
        }

        [PrimaryKey]
        public int ShankStyleID { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
