/*
 * Maps a BrandTypes row holding a name, a BrandGroupingID and an integer MatchOrder. ID reads and
 * writes BrandTypeID and is left out of XML, so the key serializes once.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("BrandTypes")]
    public class BrandType : ActivatableEntity, IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return BrandTypeID;
            }
            set
            {
                BrandTypeID = value;
            }
        }

        [PrimaryKey]
        public int BrandTypeID { get; set; }
        public int BrandGroupingID { get; set; }
        public string Name { get; set; }
        public int MatchOrder { get; set; }
    }
}
