/*
 * Maps one row of the CourseCategories SQLite table. Course rows are listed under a category
 * through their CourseCategoryID. It also derives from ActivatableEntity, like Course.
 */
using System.Xml.Serialization;
using Valtara.ElsaVia.Shared.Data.SQLite;
using SQLite;

namespace Valtara.ElsaVia.Shared.Shared.Data.Entities
{
    [Table("CourseCategories")]
    public class CourseCategory : ActivatableEntity, IBusinessEntity
    {
        /// <summary>
        /// Alias of CourseCategoryID for IBusinessEntity; XmlIgnore keeps XML output to one key
        /// element.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get
            {
                return CourseCategoryID;
            }
            set
            {
                CourseCategoryID = value;
            }
        }

        /// <summary>
        /// The key is not AutoIncrement, so an insert stores whatever value is set here, which is 0
        /// if left unset.
        /// </summary>
        [PrimaryKey]
        public int CourseCategoryID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
    }
}
