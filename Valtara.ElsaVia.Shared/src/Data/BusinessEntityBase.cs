/*
 * Base class for persisted entities: it supplies an integer ID that SQLite auto-increments as the
 * primary key and that XML serialization skips.
 */
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;
using System.Xml.Serialization;

namespace Valtara.ElsaVia.Shared.Shared.Data
{
    public abstract class BusinessEntityBase : IBusinessEntity
    {
        public BusinessEntityBase()
        {

        }

        [PrimaryKey, AutoIncrement, XmlIgnore]
        public int ID { get; set; }

    }
}
