/*
 * Holds the backend's base address and client API address, and app store listing addresses for the
 * Android and iOS apps. BASE_CLIENT_API repeats the host of BASE_CLIENT_URL with an added path, so
 * changing the host means editing both.
 */
namespace Valtara.ElsaVia.Common.Constants
{
    public class URLs
    {
        public const string BASE_CLIENT_URL		= "https://admin-prod.example";
        public const string BASE_CLIENT_API		= "https://admin-prod.example/clientapi";
        public const string REP_LOCATOR_APP_ANDROID = "https://play.google.com/store/apps/details?id=com.example.replocator";
        public const string REP_LOCATOR_APP_IOS = "http://itunes.com/apps/example-rep-locator";
    }
}
