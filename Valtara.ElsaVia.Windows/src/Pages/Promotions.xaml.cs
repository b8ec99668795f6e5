/*
 * Shows the distributor's available promotions, optionally narrowed to one product, as a vertical
 * list of buttons. The constructor loads the list into the promotions field and then calls
 * RenderPromotions, which rebuilds OptionsStackPanel from that field. When the list is empty, a
 * single button with an apology message is shown instead.
 */
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Windows.Extensions;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for Promotions.xaml
    /// </summary>
    public partial class Promotions : Page
    {
        public Promotions(int? productID = null)
        {
            InitializeComponent();
            // A null productID loads every available promotion for the distributor stored in
            // settings; otherwise only that product's promotions are loaded.
            if (productID == null)
            {
                promotions = DataManager.GetAvailableValtaraAndDistributorPromotions(Settings.Default.DistributorID);
            }
            else
            {
                promotions = DataManager.GetAvailableValtaraAndDistributorProductPromotions((int)productID, Settings.Default.DistributorID);
            }
            RenderPromotions();
        }

        /// <summary>
        /// Filled once in the constructor and read only by RenderPromotions, so it must be set
        /// before rendering.
        /// </summary>
        private List<PromotionViewModel> promotions;

        private void RenderPromotions()
        {
            // Clearing first lets a repeated render replace the panel's contents instead of
            // appending a second copy.
            OptionsStackPanel.Children.Clear();
       
            // No promotions found message
            if (promotions.Count() == 0)
            {
                // The message is built with the same styles as a real listing so the empty state
                // looks like one entry in the list.
                Button noPromoButton = new Button();
                noPromoButton.Style = (Style)this.FindResource("PromotionsButton");

                Grid noPromoGrid = new Grid();
                noPromoGrid.Style = (Style)this.FindResource("PromotionsButtonGrid");

                TextBlock noPromoText = new TextBlock();
                noPromoText.Style = (Style)this.FindResource("PromotionsDetailsDescriptionBlock");
                noPromoText.Text = "Sorry, no current promotions were found.";
                noPromoGrid.Children.Add(noPromoText);

                noPromoButton.Content = noPromoGrid;
                OptionsStackPanel.Children.Add(noPromoButton);
            }

            // Display promotions
            foreach (PromotionViewModel promotion in promotions)
            {
                PromotionListingButton promotionButton = new PromotionListingButton(promotion);
                // Each listing button receives the panel and renders itself into it.
                promotionButton.RenderContent(OptionsStackPanel);
            }
        }
    }
}
