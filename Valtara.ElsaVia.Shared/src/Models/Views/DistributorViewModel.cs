/*
 * ID and name of a distributor. DataManager's placeholder entries use ID 0.
 */
namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{	
	public class DistributorViewModel
    {
        public int DistributorID { get; set; }
        public string Name { get; set; }
    }
}
