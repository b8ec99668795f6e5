/*
 * Maps a MyBurLabelFormSKUs row that holds one SKUID, with a key SQLite assigns on insert. ID has
 * no XmlIgnore, so XmlSerializer would write both ID and the key.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("MyBurLabelFormSKUs")]
    public class MyBurLabelFormSKU : IBusinessEntity
    {
        public int ID
        {
            get
            {
                return MyBurLabelFormSKUID;
            }
            set
            {
                MyBurLabelFormSKUID = value;
            }
        }

        /// <summary>
        /// AutoIncrement lets the database pick the key, so a new row can be inserted with it left
        /// at 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int MyBurLabelFormSKUID { get; set; }
        public int SKUID { get; set; }
    }
}
