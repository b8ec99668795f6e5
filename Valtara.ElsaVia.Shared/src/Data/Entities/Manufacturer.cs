/*
 * Maps one row of the Manufacturers SQLite table. Every Product row holds a ManufacturerID, while
 * a Promotion row may leave its ManufacturerID null.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Manufacturers")]
    public class Manufacturer : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of ManufacturerID for IBusinessEntity; XmlIgnore avoids writing the key twice.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ManufacturerID;
            }
            set
            {
                ManufacturerID = value;
            }
        }

        /// <summary>
        /// Not AutoIncrement, so the stored key is whatever value was set before insert.
        /// </summary>
        [PrimaryKey]
        public int ManufacturerID { get; set; }
        public string Name { get; set; }
    }
}
