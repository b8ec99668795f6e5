/*
 * Maps a BrandGroupings row holding a name, on the ActivatableEntity base; ID reads and writes
 * BrandGroupingID, and XmlIgnore on ID keeps the key from being serialized twice.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("BrandGroupings")]
    public class BrandGrouping : ActivatableEntity, IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return BrandGroupingID;
            }
            set
            {
                BrandGroupingID = value;
            }
        }

        [PrimaryKey]
        public int BrandGroupingID { get; set; }
        public string Name { get; set; }
    }
}
