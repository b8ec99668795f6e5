using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    /// <summary>
    /// Pairs a competitor grit with an Valtara grit; MatchOrder ranks several matches for one
    /// competitor grit.
    /// </summary>
    [Table("GritTypeMatches")]
    public class GritTypeMatch : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of GritTypeMatchID for IBusinessEntity; not serialized to XML.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return GritTypeMatchID;
            }
            set
            {
                GritTypeMatchID = value;
            }
        }

        [PrimaryKey]
        public int GritTypeMatchID { get; set; }
        public int CompetitorGritTypeID { get; set; }
        public int ValtaraGritTypeID { get; set; }
        public int MatchTypeID { get; set; }
        public int MatchOrder { get; set; }
    }
}
