/*
 * Maps a Products row of reference IDs, descriptive text, decimal head dimensions and an IsActive
 * flag. ID aliases PackageID's counterpart here, ProductID, and is hidden from XML so the key is
 * written once.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Products")]
    public class Product : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ProductID;
            }
            set
            {
                ProductID = value;
            }
        }

        [PrimaryKey]
        public int ProductID { get; set; }
        /// <summary>
        /// Nullable, like GritTypeID, NumberOfBlades and both image IDs, so these can be absent.
        /// The non-nullable IDs below read 0 when never set.
        /// </summary>
        public int? BrandTypeID { get; set; }
        public int ManufacturerID { get; set; }
        public int ProductTypeID { get; set; }
        public int ShapeID { get; set; }
        public int ShankStyleID { get; set; }
        public int? GritTypeID { get; set; }
        public int? NumberOfBlades { get; set; }
        public int? SmallImageResourceFileID { get; set; }
        public int? LargeImageResourceFileID { get; set; }
        public string Description { get; set; }
        public string ShapeNumber { get; set; }
        /// <summary>
        /// decimal holds these values exactly in base 10, unlike float or double.
        /// </summary>
        public decimal HeadDiameter { get; set; }
        public decimal HeadLength { get; set; }
        public string SpecialFeatures { get; set; }
        public bool IsActive { get; set; }
    }
}
