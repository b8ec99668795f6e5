/*
 * Maps one row of the MatchTypes SQLite table. BladeMatch, GritTypeMatch and ShankStyleMatch rows
 * each hold a MatchTypeID that names the kind of match they record.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("MatchTypes")]
    public class MatchType : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of MatchTypeID, the key the match tables refer to.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return MatchTypeID;
            }
            set
            {
                MatchTypeID = value;
            }
        }

        [PrimaryKey]
        public int MatchTypeID { get; set; }
        public string Name { get; set; }
    }
}
