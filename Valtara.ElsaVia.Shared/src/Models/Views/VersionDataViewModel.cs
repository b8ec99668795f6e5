/*
 * Bundles one data version's full set of entity lists for XML serialization, identified by
 * DataVersionID. Each property is a list of entity objects, and none is initialized. A list that
 * is absent from the XML therefore stays null after deserialization instead of becoming empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Shared.Data.Entities;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
    /// <summary>
    /// XmlRoot sets the root element name to Version instead of the class name. Documents must use
    /// that root element to deserialize into this type.
    /// </summary>
    [XmlRoot(ElementName = "Version")]
    public class VersionDataViewModel
    {
        public int DataVersionID { get; set; }
        public List<BladeMatch> BladeMatches { get; set; }
        public List<BrandGrouping> BrandGroupings { get; set; }
        public List<BrandType> BrandTypes { get; set; }
        public List<Course> Courses { get; set; }
        public List<CourseCategory> CourseCategories { get; set; }
        public List<Distributor> Distributors { get; set; }
        public List<GritType> GritTypes { get; set; }
        public List<GritTypeMatch> GritTypeMatches { get; set; }
        public List<Manufacturer> Manufacturers { get; set; }
        public List<MatchType> MatchTypes { get; set; }
        public List<Package> Packages { get; set; }
        public List<Product> Products { get; set; }
        public List<ProductPromotion> ProductPromotions { get; set; }
        public List<ProductType> ProductTypes { get; set; }
        public List<Promotion> Promotions { get; set; }
        public List<ResourceFile> ResourceFiles { get; set; }
        public List<ShankStyle> ShankStyles { get; set; }
        public List<ShankStyleMatch> ShankStyleMatches { get; set; }
        public List<Shape> Shapes { get; set; }
        public List<SKU> SKUs { get; set; }
    }
}
