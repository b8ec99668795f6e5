/*
 * Enumerates the kinds of business record; values are implicit from 0 in declaration order, so
 * BladeMatch is 0 and Version is 21, and inserting a member shifts every later value.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Data
{
    public enum BusinessEntityType
    {
        BladeMatch,
        BrandGrouping,
        BrandType,
        Course,
        CourseCategory,
        Distributor,
        GritType,
        GritTypeMatch,
        File,
		Manufacturer,
        MatchType,
        Package,
        Product,
        ProductPromotion,
        ProductType,
        Promotion,
        ResourceFile,
        ShankStyle,
        ShankStyleMatch,
        Shape,
        SKU,
        Version
    }
}
