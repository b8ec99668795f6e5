/*
 * Product type checks and dimension display strings for product view models.
 */
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System;

namespace Valtara.ElsaVia.Shared.Shared.Extensions
{
    public static class ProductViewModelExtensions
    {
        public static bool IsCarbide(this ProductViewModel product)
        {
            // A null product gives false rather than throwing.
            if (product != null)
                return product.ProductTypeID == (int)ProductTypeIDs.Carbide;
            return false;
        }

        public static bool IsDiamond(this ProductViewModel product)
        {
            if (product != null)
                return product.ProductTypeID == (int)ProductTypeIDs.Diamond;
            return false;
        }

        /// <summary>
        /// Expects a non-null product. Diamond diameters become digits without the point: 1.6
        /// formats as 01.6 and returns 016. Other diameters round to two places and keep both,
        /// because decimal parsing keeps trailing zeros: 1.6 gives 1.60 mm.
        /// </summary>
        public static string FormatDiameter(this ProductViewModel product)
        {
            if(product.ProductTypeID == (int)ProductTypeIDs.Diamond)
            {
                return String.Format("{0:00.0}", product.HeadDiameter).Replace(".","");
            }
            else
            {
                return Convert.ToDecimal(String.Format("{0:0.00}", product.HeadDiameter)).ToString() + " mm";
            }
        }

        public static string FormatLength(this ProductViewModel product)
        {
            return Convert.ToDecimal(String.Format("{0:0.00}", product.HeadLength)).ToString() + " mm";
        }
    }
}
