/*
 * Maps a ProductTypes row with a name, a ProductCategoryID and an IsActive flag. ID reads and
 * writes ProductTypeID and is not serialized to XML, leaving ProductTypeID as the key element.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("ProductTypes")]
    public class ProductType : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ProductTypeID;
            }
            set
            {
                ProductTypeID = value;
            }
        }

        [PrimaryKey]
        public int ProductTypeID { get; set; }
        public int ProductCategoryID { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
