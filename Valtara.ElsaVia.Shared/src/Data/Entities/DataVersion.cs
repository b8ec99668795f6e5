/*
 * Maps a DataVersions row that holds only its key. Unlike BrandGrouping or Course, it derives from
 * no base class, and ID aliases DataVersionID.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("DataVersions")]
    public class DataVersion : IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return DataVersionID;
            }
            set
            {
                DataVersionID = value;
            }
        }

        [PrimaryKey]
        public int DataVersionID { get; set; }
    }
}
