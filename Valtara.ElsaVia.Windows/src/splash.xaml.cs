/*
 * Runs the start-up checks on a background worker while the splash window shows their progress,
 * then hands over to the main window created along with it. A one-second timer starts the worker.
 * The worker checks the database, then the seed data, then the connections, then for updates, and
 * stops at the first step that fails. Steps report to the UI through progress codes, which
 * ProgressUpdate turns into status text, an exit button, or a two-second timer that opens the main
 * window.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;

using Valtara.ElsaVia.Shared.Shared;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Managers;

using Valtara.ElsaVia.Common.Models.Views;
using Valtara.ElsaVia.Common.Enums;

using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;

namespace Valtara.ElsaVia.Windows
{
	/// <summary>
	/// Interaction logic for Splash.xaml
	/// </summary>
    public partial class Splash : Window
    {
		// Threading
        private BackgroundWorker worker = new BackgroundWorker();
		/// <summary>
		/// Set by CheckForUpdates on the worker thread and shown by ProgressUpdate for code 11, so
		/// it is assigned before that code is reported.
		/// </summary>
		private string responseMessage = "";

		// Main Window Linking
		private MainWindow main = new MainWindow();

        /// <summary>
        /// The main field's initializer runs before this body, so the MainWindow is built, and
        /// navigated to its menu, before the splash is initialized.
        /// </summary>
        public Splash()
        {
			// Initialize this splash window
            this.InitializeComponent();

			// Register splash window for navigation
			App.splashWindow = this;

			// Create new timer on short delay to initiate splash animation loading
			DispatcherTimer splashLoadDelay = new DispatcherTimer();
			splashLoadDelay.Interval = TimeSpan.FromSeconds(1);
			splashLoadDelay.Tick += OnWindowLoad;
			splashLoadDelay.Start();
        }

		private void OnWindowLoad(object source, EventArgs e)
		{
			(source as DispatcherTimer).Stop();

			// Setup info scroller and background worker
			this.InfoScroller.Visibility = Visibility.Hidden;
			// Stopping the timer first keeps this from running again. A second run would attach
			// every handler twice and call RunWorkerAsync on a busy worker, which throws.
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += LoadApplication;
			worker.ProgressChanged += ProgressUpdate;
			worker.RunWorkerCompleted += LoadComplete;
			worker.RunWorkerAsync();
		}

		private void LoadApplication(object sender, DoWorkEventArgs e)
		{
			// Clearing HasConnection first means any run that stops before CheckForUpdates leaves
			// the flag false for MainWindow_Loaded.
			SetApplicationLaunchSettings();

			if (DatabaseCheck())
			{
				worker.ReportProgress (1);
				CheckSeedData (sender, e);
			}
			else
			{
				worker.ReportProgress (2);
				CancelWorker (e);
			}
		}

		private void CheckSeedData(object sender, DoWorkEventArgs e)
		{
			// Seed data is loaded only when it is not yet marked as loaded. Otherwise the worker
			// goes straight to the connection checks with code 4.
			if (!ServiceManager.IsInitialDataLoaded ()) 
			{
				if (LoadSeedData ()) 
				{
					worker.ReportProgress (6);
					VerifyConnections (sender, e);
				} 
				else 
				{
					worker.ReportProgress (5);
					CancelWorker (e);
				}
			}
			else
			{
				worker.ReportProgress (4);
				VerifyConnections (sender, e);
			}
		}

		private bool LoadSeedData()
		{
			DataUpdateFinishedEventArgs result;

			worker.ReportProgress(3);
			try {
				result = ServiceManager.ProcessSeedXmlData();

				if(result.ThrewException)
				{
					MessageBox.Show(result.Exception.Message);
					// Returning false here makes CheckSeedData report code 5 and cancel.
					return false;
				}

				worker.ReportProgress(14);
				result = ServiceManager.ProcessSeedImages();
				// Missing images don't stop the launch, but they are not reported as loaded.
				if(result.ThrewException)
					MessageBox.Show(result.Exception.Message);
				else
					worker.ReportProgress(15);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return false;
			}

			return true;
		}

		private void VerifyConnections(object sender, DoWorkEventArgs e)
		{
			// ELSAVIA_SERVICE_URL, when set, points the program at another service.
			var serviceUrl = Environment.GetEnvironmentVariable("ELSAVIA_SERVICE_URL");
			// Both connection failures call CancelAsync without setting e.Cancel, so the worker
			// completes without Cancelled set. Codes 7 and 8 start the timer that opens the main
			// window, with HasConnection still false.
			if(!Connect.VerifyInternetConnection())
			{
				worker.ReportProgress(7);
				worker.CancelAsync();
			}
			else if(!Connect.VerifyWebService(string.IsNullOrEmpty(serviceUrl) ? "http://service-host.example" : serviceUrl))
			{
				worker.ReportProgress(8);
				worker.CancelAsync();
			}
			else
			{
				worker.ReportProgress(9);
				CheckForUpdates(sender, e);
			}
		}

		private void CheckForUpdates(object sender, DoWorkEventArgs e)
		{
			ClientVerifyDetailsViewModel result;

			worker.ReportProgress(10);
			result = ServiceManager.ProcessCloudDataUpdates(ApplicationIDs.WPF, AppSettings.CurrentAppVersionID, DataManager.GetCurrentDataVersionID()).Response;

			// Only a non-empty Guid marks the connection active. A null or empty one leaves
			// HasConnection false, as SetApplicationLaunchSettings left it.
			if (result.Guid != null && result.Guid != "")
			{
				Settings.Default.SessionGuid = result.Guid;
				Settings.Default.HasConnection = true;
			}

			// Saved on every path, so either the cleared flag or the new Guid and flag are
			// persisted.
			Settings.Default.Save();
			responseMessage = result.Message;
			worker.ReportProgress(11);

			if (result.ConfirmRequired)
			{
				worker.ReportProgress(12);
			}

			worker.ReportProgress(13);
		}

		private void LoadComplete(object sender, RunWorkerCompletedEventArgs e)
		{
			// Cancelled is true only when DoWork set e.Cancel, which CancelWorker does for codes 2
			// and 5.
			if (e.Cancelled) {
				AddInfoText ("\nAutomatic application launch aborted");
			}
			else if (e.Error != null) {
				// A step that threw is shown, then the main window opens as when the service
				// can't be reached (code 8).
				AddInfoText ("\n" + e.Error.Message);
				// Reusing code 8 starts the same two-second timer, so an exception in any step
				// still leads to the main window.
				ProgressUpdate (sender, new ProgressChangedEventArgs (8, null));
			}
		}

		private void ProgressUpdate(object sender, ProgressChangedEventArgs e)
		{
			// A timer is built for every progress event but started only for codes 7, 8, 12 and
			// 13. After two seconds it opens the main window, once.
			DispatcherTimer openApplicationTimer = new DispatcherTimer();
			openApplicationTimer.Interval = TimeSpan.FromSeconds (2);
			openApplicationTimer.Tick += GoToMainWindow;

			// Codes 2 and 5 are the dead ends: they show the exit button instead of opening the
			// main window. The other informational codes only append a line, and an unknown code
			// shows a message box.
			switch(e.ProgressPercentage)
			{
				case 1:
					AddInfoText("\nDatabase confirmed.");
					break;

				case 2:
					AddInfoText("\nA problem occurred initializing the database.");
					SplashExitButton.Content = "I understand.\nExit application now.";
					SplashExitButton.Visibility = Visibility.Visible;
					break;

				case 3:
					AddInfoText("\nLoading XML base data for the application...");
					break;

				case 4:
					AddInfoText("\nBase valid data marked as loaded.");
					break;

				case 5:
					AddInfoText("\nCould not load base data. Application cannot be opened.");
					SplashExitButton.Content = "I understand.\nExit application now.";
					SplashExitButton.Visibility = Visibility.Visible;
					break;

				case 6:
					AddInfoText("\nBase data has been loaded.");
					break;

				case 7:
					openApplicationTimer.Start();
					break;

				case 8:
					openApplicationTimer.Start();
					break;

				case 9:
					AddInfoText("\nAll connections confirmed.");
					break;

				case 10:
					AddInfoText("\nConnecting to web server for updates...");
					break;

				case 11:
					AddInfoText("\n" + responseMessage);
					break;

				case 12:
					openApplicationTimer.Start();
					break;

				case 13:
					openApplicationTimer.Start();
					break;

				case 14:
					AddInfoText("\nLoading images for the application, this can take several minutes...");
					break;
				
				case 15:
					AddInfoText("\nImages loaded successfully...");
					break;

				case 99:
					AddInfoText("\nProgram halted for debugging purposes.");
					SplashConfirmButton.Content = "Proceed, grasshopper";
					SplashConfirmButton.Visibility = Visibility.Visible;
					break;

				default:
					MessageBox.Show("Unhandled progress event received!");
					break;
			}
		}

		private void CancelWorker(DoWorkEventArgs e)
		{
			// RunWorkerCompleted reports e.Cancel as Cancelled. CancelAsync alone only sets
			// CancellationPending.
			e.Cancel = true;
			worker.CancelAsync();
		}

		private bool DatabaseCheck()
		{
			string AppPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database");

			if(!Directory.Exists(AppPath))
			{
				MessageBox.Show("Could not find database path. Application can not be opened.");
				return false;
			}
			else if(!File.Exists(AppPath + "\\FenreRoDatabase.db3"))
			{
				MessageBox.Show("Could not find database file. Application can not be opened.");
				return false;
			}

			try
			{
				// Constructing the database is the actual check. Any exception shows the error and
				// makes LoadApplication report code 2.
				var database = new FenreRoDatabase(FenreRoDatabase.DatabaseFilePath);
			}
			catch(Exception e)
			{
				Utility.ShowGenericException(e);
				return false;
			}

			return true;
		}

		public void OpenMainWindow(object source, EventArgs e)
		{
			this.Close();
			main.Show();
		}

		public void OpenMainWindow()
		{
			this.Close();
			main.Show();
		}

		public static void GoToMainWindow(object source, EventArgs e)
		{
			(source as DispatcherTimer).Stop();
			// The method is static, so it finds the splash through App.splashWindow, which the
			// constructor registers.
			Splash splash = App.splashWindow;

			splash.Close();
			splash.main.Show();
		}

		public void SetApplicationLaunchSettings()
		{
			Settings.Default.HasConnection = false;
			Settings.Default.Save();
		}

		private void AddInfoText(string t)
		{
			LoadingInfoBlock.Text += t;
			InfoScroller.ScrollToEnd();
		}

		private void SplashExitButton_Click(object sender, RoutedEventArgs e)
		{
			App.Current.Shutdown();
		}
		
		private void SplashConfirmButton_Click(object sender, RoutedEventArgs e)
		{
			OpenMainWindow();
		}
	}
}
