/*
 * Maps icon names to glyph characters in the Unicode private use area of an icon font. The char
 * constants are for direct use in text, and the nested Html class turns them into HTML hexadecimal
 * character references. Html has one property per constant, each passing the char to GetHtml,
 * which builds the string on every read. The constants and the properties are kept in step by
 * hand, so adding an icon needs both a const and a matching property.
 */
namespace Valtara.ElsaVia.Common.Constants
{
    public class FontAwesomeIcons
    {
        public const char Certificate = '\uF0A3';
        public const char Check = '\uF00C';
        public const char Checked = '\uF058';
        public const char Comment = '\uF0E5';
        public const char DownArrow = '\uF078';
        public const char Download = '\uF019';
        public const char Envelope = '\uF0E0';
        public const char File = '\uF15B';
        public const char LeftArrow = '\uF053';
        public const char Question = '\uF128';
        public const char MainMenu = '\uF0C9';
        public const char Marker = '\uF041';
        public const char Minus = '\uF068';
        public const char NextArrow = '\uF0A9';
        public const char Plus = '\uF067';
        public const char PreviousArrow = '\uF0A8';
        public const char RightArrow = '\uF054';
        public const char Search = '\uF002';
        public const char SearchPlus = '\uF00E';
        public const char ShoppingCart = '\uF07A';
        public const char StarFull = '\uF005';
        public const char StarHalf = '\uF123';
        public const char StarEmpty = '\uF006';
        public const char Tag = '\uF02B';
        public const char Times = '\uF00D';
        public const char Truck = '\uF0D1';
        public const char Unchecked = '\uF10C';
        public const char User = '\uF007';

        /// <summary>
        /// Its properties are instance members, so a caller must create an Html object to read
        /// them; the object holds no fields.
        /// </summary>
        public class Html
        {
            public string Certificate { get { return GetHtml(FontAwesomeIcons.Certificate); } }
            public string Check { get { return GetHtml(FontAwesomeIcons.Check); } }
            public string Checked { get { return GetHtml(FontAwesomeIcons.Checked); } }
            public string Comment { get { return GetHtml(FontAwesomeIcons.Comment); } }
            public string DownArrow { get { return GetHtml(FontAwesomeIcons.DownArrow); } }
            public string Download { get { return GetHtml(FontAwesomeIcons.Download); } }
            public string Envelope { get { return GetHtml(FontAwesomeIcons.Envelope); } }
            public string File { get { return GetHtml(FontAwesomeIcons.File); } }
            public string LeftArrow { get { return GetHtml(FontAwesomeIcons.LeftArrow); } }
            public string Question { get { return GetHtml(FontAwesomeIcons.Question); } }
            public string MainMenu { get { return GetHtml(FontAwesomeIcons.MainMenu); } }
            public string Marker { get { return GetHtml(FontAwesomeIcons.Marker); } }
            public string Minus { get { return GetHtml(FontAwesomeIcons.Minus); } }
            public string NextArrow { get { return GetHtml(FontAwesomeIcons.NextArrow); } }
            public string Plus { get { return GetHtml(FontAwesomeIcons.Plus); } }
            public string PreviousArrow { get { return GetHtml(FontAwesomeIcons.PreviousArrow); } }
            public string RightArrow { get { return GetHtml(FontAwesomeIcons.RightArrow); } }
            public string Search { get { return GetHtml(FontAwesomeIcons.Search); } }
            public string SearchPlus { get { return GetHtml(FontAwesomeIcons.SearchPlus); } }
            public string ShoppingCart { get { return GetHtml(FontAwesomeIcons.ShoppingCart); } }
            public string StarFull { get { return GetHtml(FontAwesomeIcons.StarFull); } }
            public string StarHalf { get { return GetHtml(FontAwesomeIcons.StarHalf); } }
            public string StarEmpty { get { return GetHtml(FontAwesomeIcons.StarEmpty); } }
            public string Tag { get { return GetHtml(FontAwesomeIcons.Tag); } }
            public string Times { get { return GetHtml(FontAwesomeIcons.Times); } }
            public string Truck { get { return GetHtml(FontAwesomeIcons.Truck); } }
            public string Unchecked { get { return GetHtml(FontAwesomeIcons.Unchecked); } }
            public string User { get { return GetHtml(FontAwesomeIcons.User); } }

            /// <summary>
            /// Correct only for chars from U+F000 to U+FFFF, as every constant above is, because
            /// the leading f is dropped and then written back literally. For example, Check
            /// (0xF00C) becomes "&amp;#xf00c;".
            /// </summary>
            private string GetHtml(char fontAwesomeIcon)
            {
                // The prefix is two characters, a backslash and u, followed by four lowercase hex
                // digits, so "f00c" starts at index 2.
                string str = "\\u" + ((int)fontAwesomeIcon).ToString("x4");
                str = str.Substring(3, 3);
                // This puts the f back and wraps the digits as a hex character reference, giving
                // "&#xf00c;".
                return "&#xf" + str + ";";
            }
        }
    }
}
