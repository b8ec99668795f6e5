/*
 * Pairs a product ID with the Guid inherited from GuidDTO.
 */
namespace Valtara.ElsaVia.Common.Models.DTOs
{
    public class ProductViewDTO : GuidDTO
    {
        public int ProductID { get; set; }
    }
}
