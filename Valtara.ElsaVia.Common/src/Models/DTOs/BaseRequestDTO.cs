/*
 * Holds the contact fields shared by rep visit and sample requests and checks them in Validate,
 * which gathers every failure message instead of stopping at the first. An empty list means the
 * input passed, and subclasses add their own messages to the list returned here.
 */
using System;
using System.Collections.Generic;

namespace Valtara.ElsaVia.Common.Models.DTOs
{
    [Serializable]
    public class BaseRequestDTO
    {
        public bool OptIn { get; set; }
        public string PracticeName { get; set; }
        public string ContactName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// Messages follow field order. An empty ContactName yields only "Please enter a name", and
        /// a 51-character one yields only the length message.
        /// </summary>
        public virtual List<string> Validate()
        {
            List<string> ValidationResults = new List<string>();
            if (this.PracticeName != null && this.PracticeName.Length > 50)
            {
                ValidationResults.Add("Practice name cannot be more than 50 characters");
            }
            if (string.IsNullOrEmpty(this.ContactName))
            {
                ValidationResults.Add("Please enter a name");
            }
            if (this.ContactName != null && this.ContactName.Length > 50)
            {
                ValidationResults.Add("Contact name cannot be more than 50 characters");
            }
            if (this.Address != null && this.Address.Length > 100)
            {
                ValidationResults.Add("Address cannot be more than 100 characters");
            }
            if (this.City != null && this.City.Length > 20)
            {
                ValidationResults.Add("City cannot be more than 20 characters");
            }
            // State is truncated rather than reported, so Validate changes the object: a
            // 25-character State leaves with 20 characters.
            if (this.State != null && this.State.Length > 20)
            {
                this.State = this.State.Substring(0, 20);
            }
            if (this.PostalCode != null && this.PostalCode.Length > 10)
            {
                ValidationResults.Add("Postal Code cannot be more than 10 characters");
            }

            // The null test short-circuits before ValidateEmailAddress, whose Regex.Match would
            // throw on null. A well-formed address over 50 characters still gets the length
            // message.
            if (this.Email == null || !this.Email.ValidateEmailAddress())
            {
                ValidationResults.Add("Please enter a valid email address");
            }
            if (this.Email != null && this.Email.Length > 50)
            {
                ValidationResults.Add("Email cannot be more than 50 characters");
            }
            // Only presence and the 20-character cap are checked; the characters in Phone are not.
            if (string.IsNullOrEmpty(this.Phone))
            {
                ValidationResults.Add("Please enter a phone number");
            }
            if (this.Phone != null && this.Phone.Length > 20)
            {
                ValidationResults.Add("Phone cannot be more than 20 characters");
            }

            return ValidationResults;
        }
    }

    /// <summary>
    /// SerializableAttribute is not inherited, so this subclass lacks the marker but keeps every
    /// property and Validate.
    /// </summary>
    public class BaseRequestNotSerializableDTO : BaseRequestDTO
    {

    }
}
