/*
 * Serializable, flattened product record. The numeric IDs for product type, shank style and the
 * optional grit type sit beside ready-made names for manufacturer, brand grouping, brand type,
 * shape, shank style, grit type and product type, so a view can show a product without further
 * lookups.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class ProductViewModel
    {
        public int ProductID { get; set; }
        public int ProductTypeID { get; set; }
        public int ShankStyleID { get; set; }
        /// <summary>
        /// Nullable like NumberOfBlades, so a product may have no grit type, and GritTypeName may
        /// then have nothing to show.
        /// </summary>
        public int? GritTypeID { get; set; }
        public int? NumberOfBlades { get; set; }
        public string Description { get; set; }
        public string ManufacturerName { get; set; }
        public string BrandGroupingName { get; set; }
        public string BrandTypeName { get; set; }
        public string ShapeName { get; set; }
        public string ShapeNumber { get; set; }
        public string ShankStyleName { get; set; }
        public string GritTypeName { get; set; }
        public string ProductTypeName { get; set; }
        public string SpecialFeatures { get; set; }
        public string SmallImageName { get; set; }
        public string LargeImageName { get; set; }
        public decimal HeadDiameter { get; set; }
        public decimal HeadLength { get; set; }
    }
}
