/*
 * A SKU ID with its number and package name.
 */
namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
    public class SKUViewModel
    {
        public int SKUID { get; set; }
        public string Number { get; set; }
        public string PackageName { get; set; }
    }
}
