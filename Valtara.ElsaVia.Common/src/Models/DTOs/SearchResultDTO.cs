/*
 * Records a search term, a Guid, and whether the search returned a result.
 */
using System;

namespace Valtara.ElsaVia.Common.Models.DTOs
{
    public class SearchResultDTO
    {
        public string Guid { get; set; }
        public string Term { get; set; }
        public bool ReturnedAResult { get; set; }
    }
}
