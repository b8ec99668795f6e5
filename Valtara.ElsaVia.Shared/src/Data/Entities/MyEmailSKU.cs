/*
 * Maps a MyEmailSKUs row holding one SKUID, keyed by an auto-incremented MyEmailSKUID. ID lacks
 * XmlIgnore, so XML output carries the key twice.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("MyEmailSKUs")]
    public class MyEmailSKU : IBusinessEntity
    {
        public int ID
        {
            get
            {
                return MyEmailSKUID;
            }
            set
            {
                MyEmailSKUID = value;
            }
        }

        [PrimaryKey, AutoIncrement]
        public int MyEmailSKUID { get; set; }
        public int SKUID { get; set; }
    }
}
