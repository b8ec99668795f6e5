/*
 * Maps a Shapes row with a name, an IsActive flag and a nullable ResourceFileID, so a shape can
 * exist without one. ID aliases ShapeID, and XmlIgnore keeps it out of XML.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Shapes")]
    public class Shape : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ShapeID;
            }
            set
            {
                ShapeID = value;
            }
        }

        [PrimaryKey]
        public int ShapeID { get; set; }
        public int? ResourceFileID { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
