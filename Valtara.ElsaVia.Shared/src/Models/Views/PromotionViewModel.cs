/*
 * Serializable promotion. ValidDates is a string kept separate from the nullable StartsOn and
 * EndsOn values, and either of those dates may be absent.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class PromotionViewModel
    {
        public int PromotionID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Disclaimer { get; set; }
        public string ValidDates { get; set; }
        public string Details { get; set; }
        public string ImageName { get; set; }
        public DateTime? StartsOn { get; set; }
        public DateTime? EndsOn { get; set; }
    }
}
