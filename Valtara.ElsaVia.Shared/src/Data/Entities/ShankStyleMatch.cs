using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    /// <summary>
    /// Pairs a competitor shank style with an Valtara one under a match type; unlike grit matches,
    /// there is no MatchOrder.
    /// </summary>
    [Table("ShankStyleMatches")]
    public class ShankStyleMatch : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of ShankStyleMatchID; not written to XML.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return ShankStyleMatchID;
            }
            set
            {
                ShankStyleMatchID = value;
            }
        }

        [PrimaryKey]
        public int ShankStyleMatchID { get; set; }
        public int CompetitorShankStyleID { get; set; }
        public int ValtaraShankStyleID { get; set; }
        public int MatchTypeID { get; set; }
    }
}
