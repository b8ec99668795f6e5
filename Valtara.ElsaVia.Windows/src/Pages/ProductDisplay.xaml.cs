/*
 * Shows one product out of a list and lets the user step through that list with wrap-around
 * previous and next buttons. The constructor works out the neighbouring indices and then calls
 * PopulateDisplay. PopulateDisplay fills the text, image, ordering item numbers, promotions state
 * and sample-request label. Whether a distributor is configured decides which SKUs are listed
 * first, and the switch button toggles between manufacturer and distributor SKUs, tracked by
 * showingValtara. Navigation never changes this page: it opens a new page for the neighbouring
 * index with the same list.
 */
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Extensions;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Windows.Properties;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for ProductDisplay.xaml
    /// </summary>
    public partial class ShapeProductDisplay : Page
    {
        /// <summary>
        /// The same list is handed to every neighbouring page, so stepping can go on cycling
        /// through it.
        /// </summary>
        private List<ProductViewModel> productList;
        private int thisIndex;
        /// <summary>
        /// Both neighbours are worked out once, in the constructor, and wrap at the ends of the
        /// list.
        /// </summary>
        private int prevIndex;
        private int nextIndex;
        private ProductViewModel product;

        /// <summary>
        /// True while the item list shows manufacturer SKUs. PopulateDisplay sets it to false when
        /// a distributor is configured, and the switch button flips it.
        /// </summary>
        private bool showingValtara = true;
        /// <summary>
        /// Cleared when the product has no promotions. The promotions button then does nothing.
        /// </summary>
        private bool promotionsActive = true;

        private SolidColorBrush disabledIconBrush = new SolidColorBrush(Colors.Gray);
        private SolidColorBrush enabledIconBrush = new SolidColorBrush(Colors.White);

        /// <summary>
        /// index must be inside the list. An empty list or an index out of range makes
        /// products[index] throw before anything is shown.
        /// </summary>
        public ShapeProductDisplay(List<ProductViewModel> products, int index)
        {
            InitializeComponent();

            productList = products;
            product = products[index];
            thisIndex = index;

            // With 5 products, index 4 gives next 0 and index 0 gives previous 4. With a single
            // product both are 0, so both buttons reload the same product.
            nextIndex = index + 1;
            if (nextIndex >= products.Count())
            {
                nextIndex = 0;
            }

            prevIndex = index - 1;
            if (prevIndex < 0)
            {
                prevIndex = products.Count() - 1;
            }

            PopulateDisplay();
        }

        private void PopulateDisplay()
        {
            // A DistributorID of 0 means no distributor: only manufacturer SKUs are shown and the
            // switch button is taken out.
            var distributorID = Settings.Default.DistributorID;

            ProductTypeBlock.Text = product.BrandTypeName;
            ProductDescriptionBlock.Text = product.Description;
            ValtaraTypeDataBlock.Text = product.ShapeNumber + " " + product.ShapeName;
            ValtaraTypeDataBlock.AutoAdjustHeight();
            ValtaraShankDataBlock.Text = product.ShankStyleName;
            ValtaraDiameterDataBlock.Text = product.FormatDiameter();
            ValtaraLengthDataBlock.Text = product.FormatLength();

            // Diamonds show their grit. Other product types show a blade count and relabel the row.
            if (product.ProductTypeID == (int)ProductTypeIDs.Diamond)
            {
                ValtaraGritBladeDataBlock.Text = product.GritTypeName;
            }
            else
            {
                GritBladesLabel.Content = "Blades:";
                ValtaraGritBladeDataBlock.Text = product.NumberOfBlades.ToString();
            }
            
            // Only an exact empty string counts as having no features. Any other value, null
            // included, hides the data block and shows the details button.
            if (product.SpecialFeatures == "")
            {
                ValtaraFeaturesDataBlock.Visibility = Visibility.Visible;
                ValtaraFeaturesButton.Visibility = Visibility.Hidden;
            }
            else
            {
                ValtaraFeaturesDataBlock.Visibility = Visibility.Hidden;
                ValtaraFeaturesButton.Visibility = Visibility.Visible;
            }

            // With a null image name the image keeps whatever the XAML gave it.
            if (product.LargeImageName != null)
            {
                LargeImage.SetImage(product.LargeImageName, null, null);
            }

            if (distributorID == 0)
            {
                var skus = DataManager.GetManufacturerSKUs(product.ProductID);
                PopulateItemNumbers(skus, "Valtara");
                // Removing the button leaves nothing to toggle, and showingValtara stays true.
                OrderingInformationGrid.Children.Remove(SwitchItemNumberButton);

                OrderingInformation.Text = "VALTARA ORDERING INFORMATION";
            }
            else
            {
                var skus = DataManager.GetDistributorSKUs(distributorID, product.ProductID);
                PopulateItemNumbers(skus, Settings.Default.DistributorName);

                OrderingInformation.Text = Settings.Default.DistributorName.ToUpper() + " ORDERING INFORMATION";
                showingValtara = false;
            }

            // Both manufacturer and distributor promotions are asked for, and a distributorID of 0
            // is passed through unchanged.
            var promotions = DataManager.GetAvailableValtaraAndDistributorProductPromotions(product.ProductID, distributorID);
            if (promotions.Count() == 0)
            {
                promotionsActive = false;
                // This only greys the icon. The click handler reads promotionsActive to block
                // navigation.
                this.PromotionsIcon.Foreground = this.disabledIconBrush;
                this.PromotionsText.Foreground = this.disabledIconBrush;
            }

            this.HandleRequestSampleButton();
        }

        /// <summary>
        /// Sets the label from whether a sample request exists for this product right now. It runs
        /// after populating and again after each toggle.
        /// </summary>
        private void HandleRequestSampleButton()
        {
            var sampleProduct = ListManager.GetMySampleRequestProduct(product.ProductID);
            if (sampleProduct == null)
            {
                this.RequestSampleButtonText.Text = "Request Sample";
            }
            else
            {
                this.RequestSampleButtonText.Text = "Remove Request";
            }
        }

        /// <summary>
        /// The panel is cleared first, otherwise the other source's rows would pile up under the
        /// current ones. The button text then names the source you would switch back to.
        /// </summary>
        private void SwitchItemNumberButton_Click(object sender, RoutedEventArgs e)
        {
            ItemNumberStackPanel.Children.Clear();

            if (showingValtara)
            {
                var skus = DataManager.GetDistributorSKUs(Settings.Default.DistributorID, product.ProductID);
                PopulateItemNumbers(skus, Settings.Default.DistributorName);

                ButtonDisplayBlock.Text = "Show Valtara Items";
                showingValtara = false;

                OrderingInformation.Text = Settings.Default.DistributorName.ToUpper() + " ORDERING INFORMATION";
            }
            else
            {
                var skus = DataManager.GetManufacturerSKUs(product.ProductID);
                PopulateItemNumbers(skus, "Valtara");

                ButtonDisplayBlock.Text = "Show " + Settings.Default.DistributorName + " Items";
                showingValtara = true;

                OrderingInformation.Text = "VALTARA ORDERING INFORMATION";
            }
        }

        /// <summary>
        /// With no SKUs a single 48-high row reads "No items have been found for" plus the source
        /// name, and the loop then adds nothing. Otherwise each SKU gets one row in the form
        /// "PackageName: Number".
        /// </summary>
        private void PopulateItemNumbers(List<SKUViewModel> skus, string distributor)
        {
            if (skus.Count() == 0)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Style = (Style)FindResource("ItemNumberListBlockStyle");
                textBlock.Height = 48;
                var text = "No items have been found\n" +
                    "for " + distributor;
                textBlock.Text = text;
                ItemNumberStackPanel.Children.Add(textBlock);
            }
            foreach (var sku in skus)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Style = (Style)FindResource("ItemNumberListBlockStyle");
                var text = sku.PackageName + ": " + sku.Number;
                textBlock.Text = text;
                ItemNumberStackPanel.Children.Add(textBlock);
            }
        }

        /// <summary>
        /// The new page works out its own neighbours from prevIndex against the same list.
        /// </summary>
        private void PreviousProductButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new ShapeProductDisplay(productList, prevIndex));
        }

        private void NextProductButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new ShapeProductDisplay(productList, nextIndex));
        }

        private void AddToListButton_Click(object sender, RoutedEventArgs e)
        {
            // This page is passed along to the AddToList page.
            Utility.Navigate(new AddToList(product, this));
        }

        private void CurrentPromotionsButton_Click(object sender, RoutedEventArgs e)
        {
            if (!promotionsActive)
            {
                return;
            }
            Utility.Navigate(new Promotions(product.ProductID));

        }

        /// <summary>
        /// The request is looked up again rather than cached, so the toggle matches the stored
        /// list. Then the request is added or deleted, a message is shown, and the label is
        /// refreshed.
        /// </summary>
        private void RequestSampleButton_Click(object sender, RoutedEventArgs e)
        {
            var sampleProduct = ListManager.GetMySampleRequestProduct(product.ProductID);

            if (sampleProduct == null)
            {
                ListManager.AddMySampleRequestProduct(product.ProductID);
                MessageBox.Show("A sample of this product has been added to your list!");
            }
            else
            {
                ListManager.DeleteSampleRequestProduct(sampleProduct.MySampleRequestProductID);
                MessageBox.Show("The sample of this product you previously requested has been removed from your list!");
            }

            HandleRequestSampleButton();
        }

        /// <summary>
        /// Shows the full SpecialFeatures text. The button that raises this is only visible when
        /// that text is not empty.
        /// </summary>
        private void ViewDetails_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Special Features:\n" +
                product.SpecialFeatures);
        }
    }
}
