/*
 * Up to ten competitor SKU strings for one search. DataManager reads SKU1 to SKU10 in order and
 * skips the empty ones.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.DTOs
{
	[Serializable]
	public class CompetitorSKUSearchDTO
    {
        public string SKU1 { get; set; }
        public string SKU2 { get; set; }
        public string SKU3 { get; set; }
        public string SKU4 { get; set; }
        public string SKU5 { get; set; }
        public string SKU6 { get; set; }
        public string SKU7 { get; set; }
        public string SKU8 { get; set; }
        public string SKU9 { get; set; }
        public string SKU10 { get; set; }
    }
}
