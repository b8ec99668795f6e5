/*
 * Maps one row of the GritTypes SQLite table. GritTypeMatch rows pair two of these keys, one
 * competitor and one Valtara, and Product rows may point at one through their nullable GritTypeID.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("GritTypes")]
    public class GritType : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of GritTypeID; XmlIgnore keeps only GritTypeID in serialized output.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return GritTypeID;
            }
            set
            {
                GritTypeID = value;
            }
        }

        [PrimaryKey]
        public int GritTypeID { get; set; }
        public string Name { get; set; }
    }
}
