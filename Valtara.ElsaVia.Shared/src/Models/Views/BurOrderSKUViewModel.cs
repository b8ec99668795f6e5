/*
 * Same fields as the bur label SKU row, but returned by DataManager.GetBurOrderSKUs.
 */
namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
    public class BurOrderSKUViewModel
    {
        public int MyBurOrderFormSKUID { get; set; }
        public int SKUID { get; set; }
        public string SKU { get; set; }
        public bool IsIncluded { get; set; }
    }
}
