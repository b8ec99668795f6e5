using System.Net;
using System.Runtime.InteropServices;

namespace Valtara.ElsaVia.Windows.Helpers
{
    public class Connect
    {
        /// <summary>
        /// Reports whether the machine has a connection. The flags returned in Description are
        /// discarded.
        /// </summary>
        [DllImport("wininet.dll")]

        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool VerifyInternetConnection()
        {
            int Desc;
            return InternetGetConnectedState(out Desc, 0);
        }

        /// <summary>
        /// Returns true only if the URL opens. The stream and the client are disposed at once. Only
        /// WebException is mapped to false.
        /// </summary>
        public static bool VerifyWebService(string url)
        {
            var client = new WebClient();
            try
            {
                using (client.OpenRead(url))
                {
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
            finally
            {
                client.Dispose();
            }
        }
    }
}
