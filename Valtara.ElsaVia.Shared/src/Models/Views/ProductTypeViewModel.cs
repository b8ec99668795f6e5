/*
 * Serializable ID and name record returned by DataManager.GetProductType.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class ProductTypeViewModel
    {
        public int ProductTypeID { get; set; }
        public string Name { get; set; }        
    }
}
