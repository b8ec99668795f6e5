/*
 * Maps a MyBurOrderFormSKUs row holding one SKUID. ID aliases MyBurOrderFormSKUID without
 * XmlIgnore, so both appear in XML output.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("MyBurOrderFormSKUs")]
    public class MyBurOrderFormSKU : IBusinessEntity
    {
        public int ID
        {
            get
            {
                return MyBurOrderFormSKUID;
            }
            set
            {
                MyBurOrderFormSKUID = value;
            }
        }

        /// <summary>
        /// AutoIncrement lets SQLite assign this key on insert, unlike the hand-set keys of the
        /// catalog entities.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int MyBurOrderFormSKUID { get; set; }
        public int SKUID { get; set; }
    }
}
