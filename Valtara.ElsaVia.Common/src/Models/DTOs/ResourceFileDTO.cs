/*
 * Pairs a resource file ID with the Guid inherited from GuidDTO.
 */
namespace Valtara.ElsaVia.Common.Models.DTOs
{
    public class ResourceFileDTO : GuidDTO
    {
        public int ResourceFileID { get; set; }
    }
}
