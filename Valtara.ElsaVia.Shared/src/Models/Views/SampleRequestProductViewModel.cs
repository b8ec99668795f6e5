/*
 * Product entry returned by DataManager.GetMySampleRequestProducts, with an IsIncluded flag for
 * each product.
 */
namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
    public class SampleRequestProductViewModel
    {
        public int MySampleRequestProductID { get; set; }
        public int ProductID { get; set; }
        public string Description { get; set; }
        public bool IsIncluded { get; set; }
    }
}
