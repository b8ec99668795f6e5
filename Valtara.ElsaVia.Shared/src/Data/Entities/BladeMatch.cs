using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    /// <summary>
    /// One row per blade-count match, with the Valtara and competitor blade counts paired under a
    /// match type.
    /// </summary>
    [Table("BladeMatches")]
    public class BladeMatch : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of BladeMatchID so shared code can read and set the key through IBusinessEntity;
        /// XmlIgnore keeps it from being written twice.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return BladeMatchID;
            }
            set
            {
                BladeMatchID = value;
            }
        }

        [PrimaryKey]
        public int BladeMatchID { get; set; }
        public int MatchTypeID { get; set; }
        public int ValtaraBladeCount { get; set; }
        public int CompetitorBladeCount { get; set; }
    }
}
