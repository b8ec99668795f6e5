/*
 * Maps a ResourceFiles row with a name, an integer Size and an IsActive flag. ID aliases
 * ResourceFileID and is excluded from XML.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("ResourceFiles")]
    public class ResourceFile : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ResourceFileID;
            }
            set
            {
                ResourceFileID = value;
            }
        }

        [PrimaryKey]
        public int ResourceFileID { get; set; }
        /// <summary>
        /// int, so the largest Size it can hold is 2,147,483,647.
        /// </summary>
        public int Size { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
