/*
 * Maps a ProductPromotions row pairing one ProductID with one PromotionID, with its own IsActive
 * flag. ID aliases ProductPromotionID, and XmlIgnore keeps it out of XML.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("ProductPromotions")]
    public class ProductPromotion : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ProductPromotionID;
            }
            set
            {
                ProductPromotionID = value;
            }
        }

        [PrimaryKey]
        public int ProductPromotionID { get; set; }
        public int ProductID { get; set; }
        public int PromotionID { get; set; }
        public bool IsActive { get; set; }
    }
}
