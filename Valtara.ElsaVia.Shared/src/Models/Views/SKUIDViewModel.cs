/*
 * Wraps a single SKU ID in its own object.
 */
namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
    public class SKUIDViewModel
    {
        public int SKUID { get; set; }
    }
}
