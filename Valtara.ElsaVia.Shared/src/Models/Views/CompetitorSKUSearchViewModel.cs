/*
 * Holds up to eight competitor match results in fixed named slots instead of a list.
 * CompetitorSKUSearchDTO carries ten SKUs, so a full search can return more results than this type
 * has slots.
 */
using Valtara.ElsaVia.Common.Enums;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	public class CompetitorSKUSearchViewModel
    {
        public CompetitorProductWithMatchesViewModel SkuSearch1 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch2 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch3 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch4 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch5 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch6 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch7 { get; set; }
        public CompetitorProductWithMatchesViewModel SkuSearch8 { get; set; }
    }
}
