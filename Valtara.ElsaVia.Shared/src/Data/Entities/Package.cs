/*
 * Maps a Packages row with a name and its own IsActive flag, without the ActivatableEntity base.
 * ID aliases PackageID and is hidden from XML, so the key serializes once.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Packages")]
    public class Package : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return PackageID;
            }
            set
            {
                PackageID = value;
            }
        }

        [PrimaryKey]
        public int PackageID { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
