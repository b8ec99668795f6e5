/*
 * Serializable Valtara product matched to a competitor SKU. Its MatchTypeID is a plain int, while
 * CompetitorProductWithMatchesViewModel uses the MatchTypeIDs enum.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class ValtaraProductIDMatch
    {
        public int MatchNumber { get; set; }
        public int ProductID { get; set; }
        public int MatchTypeID { get; set; }
        public int? NumberOfBlades { get; set; }
        public string ShankStyleName { get; set; }
        public string BrandTypeName { get; set; }
        public string MatchTypeName { get; set; }
        public string GritTypeName { get; set; }
    }
}
