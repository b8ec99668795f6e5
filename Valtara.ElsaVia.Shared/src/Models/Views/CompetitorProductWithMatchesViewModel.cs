/*
 * Serializable result of matching one competitor SKU. It holds the competitor product, the Valtara
 * products matched to it, a match type with its name and description, a list of star characters,
 * and an RGB colour split into three ints. DataManager.SearchCompetitorSKUsForMatches overwrites
 * MatchNumber with the result's 1-based position.
 */
using System;
using System.Collections.Generic;
using Valtara.ElsaVia.Common.Enums;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class CompetitorProductWithMatchesViewModel
    {
        public int MatchNumber { get; set; }
        public MatchTypeIDs MatchTypeID { get; set; }
        public string MatchTypeName { get; set; }
        public string CompetitorSKUNumber { get; set; }
        public string MatchDescription { get; set; }
        public ProductViewModel CompetitorProduct { get; set; }
        public List<ValtaraProductIDMatch> ValtaraProductIDMatches { get; set; }
        public List<char> Stars { get; set; }
        public int MatchColorR { get; set; }
        public int MatchColorG { get; set; }
        public int MatchColorB { get; set; }

        #region Helper Constructors
        public CompetitorProductWithMatchesViewModel()
        {
        }

        /// <summary>
        /// Sets only CompetitorSKUNumber, so the product and both lists stay null.
        /// </summary>
        public CompetitorProductWithMatchesViewModel(string competitorSKUNumber)
        {
            CompetitorSKUNumber = competitorSKUNumber;
        }
        #endregion Helper Constructors
    }
}
