/*
 * Maps a MySampleRequestProducts row that stores a ProductID rather than a SKUID. The key
 * auto-increments on insert, and ID, lacking XmlIgnore, serializes alongside it.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("MySampleRequestProducts")]
    public class MySampleRequestProduct : IBusinessEntity
    {
        public int ID
        {
            get
            {
                return MySampleRequestProductID;
            }
            set
            {
                MySampleRequestProductID = value;
            }
        }

        [PrimaryKey, AutoIncrement]
        public int MySampleRequestProductID { get; set; }
        public int ProductID { get; set; }
    }
}
