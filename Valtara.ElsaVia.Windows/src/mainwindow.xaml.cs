using System.Windows;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Windows.Properties;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Pages;

namespace Valtara.ElsaVia.Windows
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Runs when Splash is created, because Splash holds this window in a field.
		/// </summary>
		public MainWindow ()
		{
			// Initialize this main window
			this.InitializeComponent();

			// Register window for navigation
			App.mainWindow = this;

			// Navigate to main menu
			Utility.Navigate (new MainMenu ());

			// The splash checks the connection after this constructor, so the flag is read on load.
			this.Loaded += MainWindow_Loaded;
		}

		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Connection active?
			if (Settings.Default.HasConnection) {
				// Set only when the flag is true; otherwise the text from the XAML stays.
				ConnectionTextBlock.Text = "Connection active.";
			}
		}

		private void BackNavigationButton_Click(object sender, RoutedEventArgs e)
		{
			Utility.NavigateBack ();
		}

		private void NextNavigationButton_Click(object sender, RoutedEventArgs e)
		{
			Utility.NavigateForward ();
		}

		private void HomeNavigationButton_Click(object sender, RoutedEventArgs e)
		{
			Utility.Navigate (new MainMenu ());
		}

		/// <summary>
		/// Closing this window shuts down the whole application, including any other open windows.
		/// </summary>
		protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
		{
			// For now, just close the program outright
			App.Current.Shutdown ();
		}

		private void CartNavigationButton_Click(object sender, RoutedEventArgs e)
		{
			Utility.Navigate (new CartMenu ());
		}
	}
}
