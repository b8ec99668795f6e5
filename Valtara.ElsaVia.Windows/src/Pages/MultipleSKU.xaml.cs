using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for MultipleSKU.xaml
    /// </summary>
    public partial class MultipleSKU
    {
        BackgroundWorker worker = new BackgroundWorker();

        LoadingWindow loadingWindow = new LoadingWindow();

        public MultipleSKU()
        {
            InitializeComponent();

            worker.DoWork += GetSearchResult;
            worker.WorkerReportsProgress = true;
            // ProgressChanged and RunWorkerCompleted are raised on the UI thread, so their
            // handlers can open and close windows.
            worker.ProgressChanged += ProgressUpdate;
            worker.RunWorkerCompleted += SearchComplete;
        }

        /// <summary>
        /// When button is clicked, capture the SKU numbers inside the textboxes and pass to the next view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            var searchParams = new CompetitorSKUSearchDTO
            {
                SKU1 = this.InputTextBox_1.Text,
                SKU2 = this.InputTextBox_2.Text,
                SKU3 = this.InputTextBox_3.Text,
                SKU4 = this.InputTextBox_4.Text,
                SKU5 = this.InputTextBox_5.Text,
                SKU6 = this.InputTextBox_6.Text,
                SKU7 = this.InputTextBox_7.Text,
                SKU8 = this.InputTextBox_8.Text,
                SKU9 = this.InputTextBox_9.Text,
                SKU10 = this.InputTextBox_10.Text
            };

            worker.RunWorkerAsync(searchParams);
        }

        private void ProgressUpdate(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            // 1 marks the start of a search and opens the dialog; any other value, here 99, closes
            // it.
            if (progress == 1)
            {

                // A new window each time, because a WPF window cannot be shown again once it has
                // been closed.
                loadingWindow = new LoadingWindow();
                // ShowDialog blocks this handler but keeps pumping messages, so the later progress
                // report still arrives and closes the window.
                loadingWindow.ShowDialog();
            }
            else
            {
                loadingWindow.Close();
            }
        }

        private void GetSearchResult(object sender, DoWorkEventArgs e)
        {
            worker.ReportProgress(1);
            var searchParams = (CompetitorSKUSearchDTO)e.Argument;
            // Stays empty when there is no connection, so the search is sent without a session id.
            string sessionGUIDForObjects = "";

            if (Settings.Default.HasConnection)
            {
                sessionGUIDForObjects = Settings.Default.SessionGuid;
            }

            try
            {
                e.Result = DataManager.SearchCompetitorSKUsForMatches(searchParams, sessionGUIDForObjects);
            }
            finally
            {
                // Reported once the search returns or throws, so the loading window closes before
                // the results or the error are shown.
                worker.ReportProgress(99);
            }
        }

        private void SearchComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // A search that threw has no result to read, so its error is shown instead.
            if (e.Error != null)
            {
                Utility.ShowGenericException(e.Error);
                return;
            }
            UIHelper.MatchSearchResultSelection((List<CompetitorProductWithMatchesViewModel>)e.Result);
        }
    }
}
