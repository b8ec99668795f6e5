/*
 * Maps a Courses row with a name, description, URL and CourseCategoryID. ID is an alias that reads
 * and writes CourseID, and XmlIgnore keeps XML output to the one key element.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("Courses")]
    public class Course : ActivatableEntity, IBusinessEntity
    {
        [XmlIgnore]
        public int ID
        {
            get
            {
                return CourseID;
            }
            set
            {
                CourseID = value;
            }
        }

        /// <summary>
        /// Without AutoIncrement, the key stored is whatever value the object carries when
        /// inserted.
        /// </summary>
        [PrimaryKey]
        public int CourseID { get; set; }
        public int CourseCategoryID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }        
    }
}
