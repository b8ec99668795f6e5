/*
 * Asks for a list of SKU IDs for one distributor to be emailed. Validate collects a message for
 * each missing or invalid field and returns an empty list when all of them pass.
 */
using System;
using System.Collections.Generic;

namespace Valtara.ElsaVia.Common.Models.DTOs
{
    [Serializable]
    public class SKUEmailDTO : GuidDTO
    {
        public int DistributorID { get; set; }
        public string Email { get; set; }
        public List<int> SKUIDs { get; set; }
        public List<string> Validate()
        {
            List<string> ValidationResults = new List<string>();
            // 0 is the int default, so a distributor that was never set is caught here.
            if(this.DistributorID == 0)
            {
                ValidationResults.Add("Please select a distributor");
            }
            if(this.SKUIDs == null || this.SKUIDs.Count == 0)
            {
                ValidationResults.Add("Please select at least one SKU #");
            }
            if(this.Email == null || !this.Email.ValidateEmailAddress())
            {
                ValidationResults.Add("Please enter a valid email address");
            }
            return ValidationResults;
        }
    }
    
    public class SKUEmailNotSerializableDTO : SKUEmailDTO
    {

    }
}
