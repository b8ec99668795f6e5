/*
 * Holds shared lookup values: an integer limit and two string lists, one of professions and one of
 * U.S. state names. AsReadOnly wraps each list, so Add or Remove through the IList throws
 * NotSupportedException, and readonly prevents the field from being reassigned. Callers can still
 * enumerate the lists or index into them.
 */
using System.Collections.Generic;

namespace Valtara.ElsaVia.Common.Constants
{
    public class Constants
    {
        /// <summary>
        /// An integer cap of 4, inlined wherever it is used. Changing it does not alter
        /// SampleRequestDTO.Validate, which checks its own literal 5.
        /// </summary>
        public const int SAMPLE_REQUEST_LIMIT = 4;
        /// <summary>
        /// Three entries, kept in display order.
        /// </summary>
        public static readonly IList<string> Professions = new List<string> { "Dentist", "Dental Assistant", "Office Manager" }.AsReadOnly();
        /// <summary>
        /// Fifty full state names in alphabetical order. The longest are North Carolina and South
        /// Carolina at 14 characters, so BaseRequestDTO's 20-character State cut never shortens any
        /// of them.
        /// </summary>
        public static readonly IList<string> States = new List<string>
        {
                    "Alabama",
                    "Alaska",
                    "Arizona",
                    "Arkansas",
                    "California",
                    "Colorado",
                    "Connecticut",
                    "Delaware",
                    "Florida",
                    "Georgia",
                    "Hawaii",
                    "Idaho",
                    "Illinois",
                    "Indiana",
                    "Iowa",
                    "Kansas",
                    "Kentucky",
                    "Louisiana",
                    "Maine",
                    "Maryland",
                    "Massachusetts",
                    "Michigan",
                    "Minnesota",
                    "Mississippi",
                    "Missouri",
                    "Montana",
                    "Nebraska",
                    "Nevada",
                    "New Hampshire",
                    "New Jersey",
                    "New Mexico",
                    "New York",
                    "North Carolina",
                    "North Dakota",
                    "Ohio",
                    "Oklahoma",
                    "Oregon",
                    "Pennsylvania",
                    "Rhode Island",
                    "South Carolina",
                    "South Dakota",
                    "Tennessee",
                    "Texas",
                    "Utah",
                    "Vermont",
                    "Virginia",
                    "Washington",
                    "West Virginia",
                    "Wisconsin",
                    "Wyoming",
        }.AsReadOnly();
    }
}
