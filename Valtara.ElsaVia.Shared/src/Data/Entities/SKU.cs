/*
 * Maps a SKUs row tying a required ProductID to an optional DistributorID and PackageID. The SKU
 * number is a string, which keeps any leading zeros or letters as given; ID aliases SKUID, hidden
 * from XML.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("SKUs")]
    public class SKU : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return SKUID;
            }
            set
            {
                SKUID = value;
            }
        }

        [PrimaryKey]
        public int SKUID { get; set; }
        public int? DistributorID { get; set; }
        public int ProductID { get; set; }
        public int? PackageID { get; set; }
        public string Number { get; set; }
        public bool IsActive { get; set; }
    }
}
