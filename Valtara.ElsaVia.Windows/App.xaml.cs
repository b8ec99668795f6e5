using System.Windows;

namespace Valtara.ElsaVia.Windows
{
	/// <summary>
	/// Interaction logic for App.xaml. The program starts at splash.xaml; Splash builds
	/// MainWindow itself, and each window registers itself here for navigation.
	/// </summary>
	public partial class App : Application
	{
		public static MainWindow mainWindow;
		public static Splash splashWindow;
	}
}
