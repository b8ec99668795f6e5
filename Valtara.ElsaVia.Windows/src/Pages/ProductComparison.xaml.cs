/*
 * Shows one competitor product side by side with one of its matched products, picked by an index
 * into the model's match list. The constructor stores the model and the chosen match. RenderView
 * then fills every field, chooses between the grit and blade rows, and builds the ordering list
 * from manufacturer or distributor SKUs depending on the saved distributor ID. It also greys the
 * scroll and promotions icons when they cannot be used. Moving to a neighbouring match navigates
 * to a new page with the index one lower or higher rather than re-rendering this one, and the
 * fields showingValtara and promotionsActive carry state from RenderView to the click handlers.
 */
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Extensions;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Valtara.ElsaVia.Windows.Pages
{
    public partial class ProductComparison : System.Windows.Controls.Page
    {
        /// <summary>
        /// The same model instance is handed to the pages built by the scroll handlers, which only
        /// shift the index.
        /// </summary>
        CompetitorProductWithMatchesViewModel model;
        ValtaraProductIDMatch match;
        ProductViewModel competitorProduct;
        ProductViewModel valtaraProduct;
        /// <summary>
        /// Position of match within the model's match list; the scroll handlers and RenderView
        /// compare it against 0 and Count() - 1.
        /// </summary>
        int matchIndex;
        /// <summary>
        /// True while the manufacturer SKU list is displayed; SwitchItemNumberButton_Click flips it
        /// each time it swaps the list.
        /// </summary>
        bool showingValtara = true;
        /// <summary>
        /// Cleared by RenderView when no promotion is available, after which
        /// CurrentPromotionsButton_Click returns without navigating.
        /// </summary>
        bool promotionsActive = true;
        /// <summary>
        /// Gray marks a scroll or promotions icon that cannot be used; white marks one that can.
        /// </summary>
        SolidColorBrush disabledIconBrush = new SolidColorBrush(Colors.Gray);
        SolidColorBrush enabledIconBrush = new SolidColorBrush(Colors.White);

        public ProductComparison(CompetitorProductWithMatchesViewModel mod, int index)
        {
            model = mod;
            // index must lie within ValtaraProductIDMatches, otherwise the indexer throws before
            // the page is built; the scroll handlers keep it in range.
            match = model.ValtaraProductIDMatches[index];
            // InitializeComponent has to run before RenderView, because RenderView writes to the
            // named elements it creates.
            this.InitializeComponent();
            matchIndex = index;
            RenderView();
        }

        /// <summary>
        /// Fills the whole page from the model, the chosen match and the saved settings; it runs
        /// once, from the constructor.
        /// </summary>
        private void RenderView()
        {
            // Setting local variables
            competitorProduct = model.CompetitorProduct;
            // The matched product is fetched by ID rather than read from the model, so its details
            // come from DataManager.
            valtaraProduct = DataManager.GetProduct(match.ProductID);
            MatchNumberTextBlock.Text = model.MatchNumber.ToString();
            CompetitorItemNumberBlock.Text = model.CompetitorSKUNumber;
            ManufacturerNameBlock.Text = competitorProduct.ManufacturerName;

            // Render the stars back in a star symbol form, four asterisks = **** = label
            var stars = "";
            foreach (var letter in model.Stars)
            {
                stars += letter.ToString();
            }

            MatchStarsBlock.Text = stars;
            MatchTypeBlock.Text = model.MatchTypeName;
            MidwestDescription.Text = competitorProduct.Description;

            // Create styles from RGB Values
            SolidColorBrush CellColorStyle = new SolidColorBrush(
                new Color()
                {
                    R = Convert.ToByte(model.MatchColorR),
                    G = Convert.ToByte(model.MatchColorG),
                    B = Convert.ToByte(model.MatchColorB),
                    A = 255
                });

            // Apply colors from map triangle
            MatchDescriptionContentGrid.Background = CellColorStyle;

            // Set Column Headers
            CompetitorDetailsHeaderBlock.Text = competitorProduct.ManufacturerName + "\n" + competitorProduct.ProductTypeName;
            // The right-hand header takes its type name from the competitor product, not from the
            // matched one.
            ValtaraDetailsHeaderBlock.Text = "Contoso\n" + competitorProduct.ProductTypeName;

            CompetitorTypeDataBlock.Text = competitorProduct.ShapeNumber + " " + competitorProduct.ShapeName;
            ValtaraTypeDataBlock.Text = valtaraProduct.ShapeNumber + " " + valtaraProduct.ShapeName;

            CompetitorShankDataBlock.Text = competitorProduct.ShankStyleName;
            ValtaraShankDataBlock.Text = valtaraProduct.ShankStyleName;

            CompetitorDiameterDataBlock.Text = competitorProduct.FormatDiameter();
            ValtaraDiameterDataBlock.Text = valtaraProduct.FormatDiameter();

            CompetitorLengthDataBlock.Text = competitorProduct.FormatLength();
            ValtaraLengthDataBlock.Text = valtaraProduct.FormatLength();

            // Only diamonds show grit; every other product type relabels the row "Blades:" and shows
            // blade counts.
            if (competitorProduct.ProductTypeID == (int)ProductTypeIDs.Diamond)
            {
                CompetitorGritBladeDataBlock.Text = competitorProduct.GritTypeName;
                ValtaraGritBladeDataBlock.Text = valtaraProduct.GritTypeName;
            }
            else // Finishing strip will get the flex blades row
            {
                // The label is only changed on this branch, so the grit label defined in the page
                // stays for diamonds.
                GritBladesLabel.Content = "Blades:";
                CompetitorGritBladeDataBlock.Text = competitorProduct.NumberOfBlades.ToString();
                ValtaraGritBladeDataBlock.Text = valtaraProduct.NumberOfBlades.ToString();
            }

            // Only an empty string is replaced by "None"; the checks below decide whether the text
            // block or the features button is visible.
            CompetitorFeaturesDataBlock.Text = competitorProduct.SpecialFeatures == "" ? "None" : competitorProduct.SpecialFeatures;
            ValtaraFeaturesDataBlock.Text = valtaraProduct.SpecialFeatures == "" ? "None" : valtaraProduct.SpecialFeatures;

            // When a product has features, its text block is hidden and a button is shown in its
            // place.
            if (competitorProduct.SpecialFeatures == "")
            {
                CompetitorFeaturesDataBlock.Visibility = Visibility.Visible;
                CompetitorFeaturesButton.Visibility = Visibility.Hidden;
            }
            else
            {
                CompetitorFeaturesDataBlock.Visibility = Visibility.Hidden;
                CompetitorFeaturesButton.Visibility = Visibility.Visible;
            }

            if (valtaraProduct.SpecialFeatures == "")
            {
                ValtaraFeaturesDataBlock.Visibility = Visibility.Visible;
                ValtaraFeaturesButton.Visibility = Visibility.Hidden;
            }
            else
            {
                ValtaraFeaturesDataBlock.Visibility = Visibility.Hidden;
                ValtaraFeaturesButton.Visibility = Visibility.Visible;
            }

            // Without a large image name the image control is left as the page defines it.
            if (valtaraProduct.LargeImageName != null)
            {
                LargeImage.SetImage(valtaraProduct.LargeImageName);
            }

            // Build Item Numbers List
            int defaultDistributorID = Settings.Default.DistributorID;

            // A distributor ID of 0 selects manufacturer mode: only manufacturer SKUs are listed,
            // and the switch button is removed from the grid because there is no distributor list
            // to switch to.
            if (defaultDistributorID == 0) // We're doing manufacturer stuff
            {
                var manSKUs = DataManager.GetManufacturerSKUs(match.ProductID);
                PopulateItemNumbers(manSKUs, "Valtara");
                OrderingInformationGrid.Children.Remove(SwitchItemNumberButton);
                OrderingInformation.Text = "VALTARA ORDERING INFORMATION";
            }
            else
            {
                // Otherwise the saved distributor's SKUs for this product are listed first,
                // labelled with the saved distributor name.
                var distSKUs = DataManager.GetDistributorSKUs(defaultDistributorID, match.ProductID);
                PopulateItemNumbers(distSKUs, Settings.Default.DistributorName);
                OrderingInformation.Text = Settings.Default.DistributorName.ToUpper() + " ORDERING INFORMATION";
                // showingValtara names the list currently shown. Distributor mode starts on the
                // distributor list, which matches the button's initial "Show Valtara Items" text.
                showingValtara = false;
            }

            // Handle scrolling through the comparisons.  Can't go up past the first, or after the last
            if (matchIndex == 0)
            {
                // Disallow scrolling above
                ScrollPrevIcon.Foreground = disabledIconBrush;
            }
            else
            {
                ScrollPrevIcon.Foreground = enabledIconBrush;
            }

            // With a single match, index 0 is both the first and the last, so both arrows are
            // greyed.
            if (matchIndex == model.ValtaraProductIDMatches.Count() - 1)
            {
                // Disallow scrolling downwards
                ScrollNextIcon.Foreground = disabledIconBrush;
            }
            else
            {
                ScrollNextIcon.Foreground = enabledIconBrush;
            }

            // Promotions are looked up for this product together with the saved distributor ID;
            // when there are none, the flag is cleared and both the icon and the text are greyed.
            if (DataManager.GetAvailableValtaraAndDistributorProductPromotions(match.ProductID, defaultDistributorID).Count() == 0)
            {
                promotionsActive = false;
                PromotionsIcon.Foreground = disabledIconBrush;
                PromotionsText.Foreground = disabledIconBrush;
            }

            // Runs last so the sample button label reflects whether the product is already on the
            // request list.
            HandleRequestSampleButton();
        }

        /// <summary>
        /// Sets the label from the current state of the sample request list; it is called after
        /// rendering and after every toggle, so the label keeps following the list.
        /// </summary>
        private void HandleRequestSampleButton()
        {
            var isProductOnRequestList = ListManager.GetMySampleRequestProduct(match.ProductID);

            if (isProductOnRequestList == null)
            {
                RequestSampleButtonText.Text = "Request Sample";
            }
            else
            {
                RequestSampleButtonText.Text = "Remove Request";
            }
        }

        /// <summary>
        /// Swaps the ordering list between distributor SKUs and manufacturer SKUs. It can only be
        /// clicked in distributor mode, since manufacturer mode removes the button.
        /// </summary>
        private void SwitchItemNumberButton_Click(object sender, RoutedEventArgs e)
        {
            // The panel is cleared first because PopulateItemNumbers only appends; without this
            // both lists would stack up.
            ItemNumberStackPanel.Children.Clear();

            if (showingValtara)
            {
                var distSKUs = DataManager.GetDistributorSKUs(Settings.Default.DistributorID, match.ProductID);
                PopulateItemNumbers(distSKUs, Settings.Default.DistributorName);
                // The button text names the list the next click will show, not the one now
                // displayed.
                ButtonDisplayBlock.Text = "Show Valtara Items";
                showingValtara = false;
                OrderingInformation.Text = Settings.Default.DistributorName.ToUpper() + " ORDERING INFORMATION";
            }
            else
            {
                var manSKUs = DataManager.GetManufacturerSKUs(match.ProductID);
                PopulateItemNumbers(manSKUs, "Valtara");
                ButtonDisplayBlock.Text = "Show " + Settings.Default.DistributorName + " Items";
                showingValtara = true;
                OrderingInformation.Text = "VALTARA ORDERING INFORMATION";
            }

        }

        /// <summary>
        /// Appends one styled text block per SKU to ItemNumberStackPanel; an empty list instead
        /// appends a single block saying no items were found for the named source.
        /// </summary>
        private void PopulateItemNumbers(List<SKUViewModel> skus, string distributor)
        {
            if (skus.Count() == 0)
            {
                // Create a text block, set its properties to the predefined style blocks, append it to the panel
                TextBlock block = new TextBlock();
                block.Style = (Style)FindResource("ItemNumberListBlockStyle");
                // The fixed height of 48 gives the message room, since its line break splits it
                // over two lines.
                block.Height = 48;
                var txt = "No items have been found\nfor " + distributor;
                block.Text = txt;
                ItemNumberStackPanel.Children.Add(block);
            }

            foreach (var sku in skus)
            {
                // Create a text block, set its properties to the predefined style blocks, append it to the panel
                TextBlock block = new TextBlock();
                block.Style = (Style)FindResource("ItemNumberListBlockStyle");
                // A SKU with package name "Box" and number "123" shows as "Box: 123".
                var txt = sku.PackageName + ": " + sku.Number;
                block.Text = txt;
                ItemNumberStackPanel.Children.Add(block);
            }
        }

        /// <summary>
        /// At index 0 the click is ignored, matching the greyed icon; otherwise navigation replaces
        /// this page with a new one for the previous match.
        /// </summary>
        private void ScrollPrevComparisonButton_Click(object sender, RoutedEventArgs e)
        {
            if (matchIndex == 0)
            {
                return;
            }

            // Advance to previous product comparison page
            Utility.Navigate(new ProductComparison(model, matchIndex - 1));
        }

        private void AddToListButton_Click(object sender, RoutedEventArgs e)
        {
            // The product is fetched again by ID, and this page is passed along with it.
            Utility.Navigate(new AddToList(DataManager.GetProduct(match.ProductID), this));
        }

        private void CurrentPromotionsButton_Click(object sender, RoutedEventArgs e)
        {
            // This guard matches the greyed promotions icon: with no promotions the click does
            // nothing.
            if (!promotionsActive)
            {
                return;
            }

            Utility.Navigate(new Promotions(match.ProductID));
        }

        /// <summary>
        /// Toggles the product on the sample request list. When it is absent it is added; otherwise
        /// the existing entry is deleted by its request ID. The label is then refreshed.
        /// </summary>
        private void RequestSampleButton_Click(object sender, RoutedEventArgs e)
        {
            var hasSampleRequestProduct = ListManager.GetMySampleRequestProduct(match.ProductID);

            if (hasSampleRequestProduct == null)
            {
                ListManager.AddMySampleRequestProduct(match.ProductID);
                MessageBox.Show("A sample of this product has been added to your list!");
            }
            else
            {
                ListManager.DeleteSampleRequestProduct(hasSampleRequestProduct.MySampleRequestProductID);
                MessageBox.Show("The sample of this product you previously requested has been removed from your list!");
            }

            // Change the button to say it's removed
            HandleRequestSampleButton();
        }

        private void ScrollNextComparisonButton_Click(object sender, RoutedEventArgs e)
        {
            // At the last index the click is ignored, mirroring the greyed next icon.
            if (matchIndex == model.ValtaraProductIDMatches.Count() - 1)
            {
                return;
            }

            // Advance to next product comparison page
            Utility.Navigate(new ProductComparison(model, matchIndex + 1));
        }

        /// <summary>
        /// Relies on competitorProduct and valtaraProduct as set by RenderView and applies the same
        /// empty-string-to-"None" rule as the page.
        /// </summary>
        private void ViewDetails_Click(object sender, RoutedEventArgs e)
        {
            // Show message box with package contents of each product.  It's long, that's why this is here instead.
            MessageBox.Show(""
                    + "Special Features:\n\n"
                    + "Competitor Features:\n" + (competitorProduct.SpecialFeatures == "" ? "None" : competitorProduct.SpecialFeatures)
                    + "\n\nValtara Features:\n" + (valtaraProduct.SpecialFeatures == "" ? "None" : valtaraProduct.SpecialFeatures)
                );
        }
    }
}
