/*
 * Serializable shape record that carries a product count and a file name along with its ID and
 * name.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Models.Views
{
	[Serializable]
    public class ShapeViewModel
    {
        public int ShapeID { get; set; }
        public int ProductCount { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
    }
}
