/*
 * Serializable ID and name record for a brand grouping, returned by DataManager.GetBrandGrouping.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class BrandGroupingViewModel
    {
        public int BrandGroupingID { get; set; }
        public string Name { get; set; }
    }
}
