/*
 * Holds one mutable static app version number, currently 3.
 */
namespace Valtara.ElsaVia.Windows.Core
{
    public class AppSettings
    {
        public static int CurrentAppVersionID = 3;
    }
}
