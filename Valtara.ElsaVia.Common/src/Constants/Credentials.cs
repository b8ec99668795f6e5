/*
 * Holds one fixed username and password pair per client platform. Manager hands a pair out by
 * application ID and maps a submitted pair back to its platform.
 */
namespace Valtara.ElsaVia.Common.Constants
{
    public class Credentials
    {
        public const string ANDROID_USERNAME = "android@app-client.example";
        public const string ANDROID_PASSWORD = "ANDROID_PASSWORD_PLACEHOLDER";
        public const string IOS_USERNAME = "ios@app-client.example";
        public const string IOS_PASSWORD = "IOS_PASSWORD_PLACEHOLDER";
        public const string WPF_USERNAME = "windows@app-client.example";
        public const string WPF_PASSWORD = "WPF_PASSWORD_PLACEHOLDER";
    }
}
