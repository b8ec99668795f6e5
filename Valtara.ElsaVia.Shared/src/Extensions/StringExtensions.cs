/*
 * True only for strings with a non-whitespace character; null, empty or blank strings give false.
 */
using System;

namespace Valtara.ElsaVia.Shared.Shared.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNotNullOrEmpty(this string value)
        {
            return value != null && value.Trim() != string.Empty;
        }
    }
}
