/*
 * Defines named colors as nested static classes, each exposing R, G and B int constants that all
 * lie within 0–255, so each fits a byte color channel. Callers combine the three values
 * themselves, for example into a platform color or a hex string. Because these are const, their
 * values are compiled into every caller, so any assembly using a changed color must be rebuilt.
 */
namespace Valtara.ElsaVia.Common.Constants
{
    public static class Colors
    {
        /// <summary>
        /// R 39, G 84 and B 169 give #2754A9 in hex; every class below follows the same
        /// three-constant pattern.
        /// </summary>
        public static class Blue
        {
            public const int R = 39;
            public const int G = 84;
            public const int B = 169;
        }
        /// <summary>
        /// In hex 109 is 0x6D, 160 is 0xA0 and 42 is 0x2A, giving #6DA02A.
        /// </summary>
        public static class Green
        {
            public const int R = 109;
            public const int G = 160;
            public const int B = 42;
        }
        public static class Orange
        {
            public const int R = 188;
            public const int G = 119;
            public const int B = 44;
        }
        public static class Red
        {
            public const int R = 148;
            public const int G = 54;
            public const int B = 55;
        }
        /// <summary>
        /// The three channels are nearly equal (82, 86, 89), so the result is a neutral dark gray.
        /// </summary>
        public static class Gray
        {
            public const int R = 82;
            public const int G = 86;
            public const int B = 89;
        }
        public static class Purple
        {
            public const int R = 80;
            public const int G = 43;
            public const int B = 87;
        }
        public static class Yellow
        {
            public const int R = 237;
            public const int G = 182;
            public const int B = 63;
        }
        public static class Teal
        {
            public const int R = 46;
            public const int G = 123;
            public const int B = 133;
        }
        /// <summary>
        /// All channels are close to 255 (229, 230, 225), giving a near-white tone far lighter than
        /// Gray.
        /// </summary>
        public static class CloudGray
        {
            public const int R = 229;
            public const int G = 230;
            public const int B = 225;
        }
        public static class DarkGreenGray
        {
            public const int R = 44;
            public const int G = 69;
            public const int B = 74;
        }
        /// <summary>
        /// The channels rise from R 220 to B 240, giving a pale tint that leans blue.
        /// </summary>
        public static class SkyBlue
        {
            public const int R = 220;
            public const int G = 230;
            public const int B = 240;
        }
        public static class LightBlue
        {
            public const int R = 174;
            public const int G = 226;
            public const int B = 235;
        }
        /// <summary>
        /// This is the darkest entry here, since no channel exceeds 45.
        /// </summary>
        public static class MatchGray
        {
            public const int R = 36;
            public const int G = 41;
            public const int B = 45;
        }
        public static class MatchGreen
        {
            public const int R = 68;
            public const int G = 119;
            public const int B = 44;
        }
        /// <summary>
        /// It shares R 188 with Orange but has G 76 instead of 119; the two are separate values.
        /// </summary>
        public static class MatchOrange
        {
            public const int R = 188;
            public const int G = 76;
            public const int B = 42;
        }
        public static class MatchYellow
        {
            public const int R = 176;
            public const int G = 189;
            public const int B = 49;
        }
        public static class BrightOrange
        {
            public const int R = 205;
            public const int G = 86;
            public const int B = 44;
        }
        /// <summary>
        /// These values are close to Blue (39, 84, 169) but not equal to it, so the two cannot be
        /// swapped.
        /// </summary>
        public static class MidwestBlue
        {
            public const int R = 41;
            public const int G = 94;
            public const int B = 164;
        }
        /// <summary>
        /// The channels run R 133 &gt; G 113 &gt; B 77, a warm tone; callers get these numbers
        /// whatever the name suggests.
        /// </summary>
        public static class MidwestCarbideBlue
        {
            public const int R = 133;
            public const int G = 113;
            public const int B = 77;
        }
        public static class MidwestDiamondMaroon
        {
            public const int R = 99;
            public const int G = 50;
            public const int B = 56;
        }
        public static class MidwestONCEDiamondBlue
        {
            public const int R = 95;
            public const int G = 131;
            public const int B = 156;
        }
    }
}
