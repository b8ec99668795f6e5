/*
 * Serializable brand type record. BrandGroupingID ties it to the grouping that
 * DataManager.GetBrandTypes takes as its argument.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class BrandTypeViewModel
    {
        public int BrandTypeID { get; set; }
        public int BrandGroupingID { get; set; }             
        public int ShapeCount { get; set; }
        public string Name { get; set; }
    }
}
