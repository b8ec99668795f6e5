/*
 * Maps a Promotions row with a name, code, text fields and dates. The manufacturer, distributor
 * and image references are nullable ints, and ID aliases PromotionID, hidden from XML.
 */
using System;
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Promotions")]
    public class Promotion : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return PromotionID;
            }
            set
            {
                PromotionID = value;
            }
        }

        [PrimaryKey]
        public int PromotionID { get; set; }
        public int? ManufacturerID { get; set; }
        public int? DistributorID { get; set; }
        public int? ImageResourceFileID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Disclaimer { get; set; }
        /// <summary>
        /// Plain text kept apart from StartsOn and EndsOn; nothing here derives one from the other.
        /// </summary>
        public string ValidDates { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// StartsOn is required, while EndsOn is nullable, so a promotion row can have no end date.
        /// </summary>
        public DateTime StartsOn { get; set; }
        public DateTime? EndsOn { get; set; }
        public bool IsActive { get; set; }
        public bool AppliesToAllProducts { get; set; }
    }
}
