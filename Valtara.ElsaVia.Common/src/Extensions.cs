using System.Text.RegularExpressions;

namespace Valtara.ElsaVia.Common
{
    public static class Extensions
    {
        /// <summary>
        /// Throws ArgumentNullException on null, which is why callers check for null first.
        /// </summary>
        public static bool ValidateEmailAddress(this string emailAddress)
        {
            return new Regex(@"^([\w\.\-\+]+)@([\w\-]+)((\.(\w){2,})+)$").Match(emailAddress).Success;
        }
    }
}
