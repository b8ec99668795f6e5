/*
 * Groups named char constants for symbol marks, with Empty set to the zero character (char)0.
 */
namespace Valtara.ElsaVia.Common.Constants
{
    public static class CharCodes
    {
        public const char Empty = (char)0;
        public const char Copyright = '\u0174';
        public const char Registered = '\u0169';
        public const char Tradmark = '\u0153';
    }
}
