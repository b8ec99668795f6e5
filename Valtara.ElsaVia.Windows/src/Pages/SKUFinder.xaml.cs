/*
 * Product search page. A competitor SKU search runs on a BackgroundWorker behind a modal loading
 * window. Item-number, shape-number and product-type searches run at once and navigate straight to
 * a listing page. The worker reports progress 1 to open the loading window and 99 to close it. On
 * completion the result goes to UIHelper for match selection, or its error is shown.
 */
using Valtara.ElsaVia.Shared.Shared.Extensions;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for SKUFinder.xaml
    /// </summary>
    public partial class SKUFinder : Page
    {
        /// <summary>
        /// One worker serves every search. Calling RunWorkerAsync on it while a search is still
        /// running throws InvalidOperationException.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// Replaced each time a search starts, because a WPF window cannot be shown again once it
        /// has been closed.
        /// </summary>
        private LoadingWindow loadingWindow = new LoadingWindow();

        public SKUFinder()
        {
            InitializeComponent();

            this.worker.DoWork += GetSearchResult;
            this.worker.WorkerReportsProgress = true;
            this.worker.ProgressChanged += ProgressUpdate;
            this.worker.RunWorkerCompleted += SearchComplete;
        }

        /// <summary>
        /// The progress value is a signal, not a percentage. This runs on the UI thread. ShowDialog
        /// blocks here inside a nested message loop, and the later report of 99 is dispatched from
        /// within that loop to close the window.
        /// </summary>
        private void ProgressUpdate(object sender, ProgressChangedEventArgs e)
        {
            var id = e.ProgressPercentage;
            if(id == 1)
            {
                this.loadingWindow = new LoadingWindow();
                this.loadingWindow.ShowDialog();
            }
            else
            {
                this.loadingWindow.Close();
            }
        }

        /// <summary>
        /// Empty input is ignored. The text is read here and passed as the worker argument because
        /// DoWork runs off the UI thread, where WPF controls cannot be touched.
        /// </summary>
        private void SingleSKUCompetitorSearchGo_Click(object sender, RoutedEventArgs e)
        {
            var competitorSKUNumber = this.SingleSKUCompetitorSearchInput.Text;
            if(competitorSKUNumber == "")
            {
                return;
            }

            this.worker.RunWorkerAsync(competitorSKUNumber);
        }

        private void GoToMultipleSKUButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new MultipleSKU());
        }

        /// <summary>
        /// Runs on the worker thread and opens the loading window before the search starts.
        /// </summary>
        private void GetSearchResult(object sender, DoWorkEventArgs e)
        {
            this.worker.ReportProgress(1);

            var competitorSKUNumber = (string)e.Argument;
            // The session GUID is sent only when the settings report a connection. Otherwise it is
            // sent as an empty string.
            var sessionGuid = "";
            if (Settings.Default.HasConnection)
            {
                sessionGuid = Settings.Default.SessionGuid;
            }
            try
            {
                // The result is stored in e.Result and read back in SearchComplete.
                e.Result = DataManager.SearchCompetitorSKUsForMatches(new CompetitorSKUSearchDTO { SKU1 = competitorSKUNumber}, sessionGuid);
            }
            finally
            {
                // Any value other than 1 closes the loading dialog, also when the search throws.
                this.worker.ReportProgress(99);
            }
        }

        /// <summary>
        /// A search that threw has no result to read, so its error is shown instead.
        /// </summary>
        private void SearchComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Utility.ShowGenericException(e.Error);
                return;
            }
            // The result is cast to a list of competitor products with their matches.
            UIHelper.MatchSearchResultSelection((List<CompetitorProductWithMatchesViewModel>)e.Result);
        }

        /// <summary>
        /// A null first argument and the diamond product type open the shape browser. The carbide
        /// handler below does the same for carbide.
        /// </summary>
        private void SearchDiamondShapesButton_Click(object sender, RoutedEventArgs e)
        {
            var productType = DataManager.GetProductType((int)ProductTypeIDs.Diamond);
            Utility.Navigate(new BrandTypeShapes(null, productType));
        }

        private void SearchCarbideShapesButton_Click(object sender, RoutedEventArgs e)
        {
            var productType = DataManager.GetProductType((int)ProductTypeIDs.Carbide);
            Utility.Navigate(new BrandTypeShapes(null, productType));
        }

        /// <summary>
        /// The input is not checked for empty here. A missing item gives an empty list, so the
        /// listing still opens with zero results.
        /// </summary>
        private void FindByItemNumberButton_Click(object sender, RoutedEventArgs e)
        {
            var skuNumber = this.FindByItemNumberInput.Text;
            var product = DataManager.GetValtaraSKUNumberProduct(skuNumber);
            var products = new List<ProductViewModel>();
            if (product != null)
            {
                products.Add(product);
            }

            var title = "Item Number Search";
            var caption = "Search Results by Item Number " + skuNumber;
            Utility.Navigate(new ProductListing(title, caption, products));
        }

        /// <summary>
        /// The list from DataManager goes straight to the listing page, unchanged.
        /// </summary>
        private void FindByShapeNumberButton_Click(object sender, RoutedEventArgs e)
        {
            var shapeNumber = this.FindByShapeNumberInput.Text;
            var products = DataManager.GetValtaraShapeNumberProducts(shapeNumber);
            
            var title = "Shape Number Search";
            var caption = "Search Results for Shape Number " + shapeNumber;
            Utility.Navigate(new ProductListing(title, caption, products));
        }
    }
}
