using System;

namespace Valtara.ElsaVia.Shared.Shared.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNotNullOrEmpty(this string skuNumber)
        {
            return skuNumber != null && skuNumber.Trim() != string.Empty;
        }
    }
}
