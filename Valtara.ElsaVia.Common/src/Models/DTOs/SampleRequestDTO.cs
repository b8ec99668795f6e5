/*
 * Extends the contact fields with a Guid and the product IDs to sample, and adds count checks to
 * the base Validate.
 */
using System;
using System.Collections.Generic;

namespace Valtara.ElsaVia.Common.Models.DTOs
{
    [Serializable]
    public class SampleRequestDTO : BaseRequestDTO
    {
        public string Guid { get; set; }
        public List<int> ProductIDs { get; set; }
        /// <summary>
        /// ProductIDs starts empty so that Validate can read Count; a null assigned later would
        /// throw there.
        /// </summary>
        public SampleRequestDTO()
        {
            this.ProductIDs = new List<int>();
        }
        public override List<string> Validate()
        {
            List<string> TempList = base.Validate();
            // Valid counts run from 1 to 5; a count of 0 or 6 adds a message.
            if (this.ProductIDs.Count == 0)
            {
                TempList.Add("Please select at least one product to sample");
            }
            if (this.ProductIDs.Count > 5)
            {
                TempList.Add("You cannot request more than 5 samples at a time.");
            }
            return TempList;
        }
    }

    public class SampleRequestNotSerializableDTO : SampleRequestDTO
    {

    }
}
