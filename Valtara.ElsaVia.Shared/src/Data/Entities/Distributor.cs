/*
 * Maps a Distributors row holding a name, on the ActivatableEntity base; ID reads and writes
 * DistributorID, and XmlIgnore on ID keeps the key from being serialized twice.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Distributors")]
    public class Distributor : ActivatableEntity, IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return DistributorID;
            }
            set
            {
                DistributorID = value;
            }
        }

        [PrimaryKey]
        public int DistributorID { get; set; }
        public string Name { get; set; }
    }
}
