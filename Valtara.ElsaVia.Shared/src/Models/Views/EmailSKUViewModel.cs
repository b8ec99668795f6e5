/*
 * SKU row from DataManager.GetEmailSKUs, with the same fields as the bur label and bur order rows.
 */
namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
    public class EmailSKUViewModel
    {
        public int MyEmailSKUID { get; set; }
        public int SKUID { get; set; }
        public string SKU { get; set; }
        public bool IsIncluded { get; set; }
    }
}
