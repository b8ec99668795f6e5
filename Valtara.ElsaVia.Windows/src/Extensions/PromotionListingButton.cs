/*
 * Builds a clickable promotion row showing the promotion's name, a code label, the code and an
 * arrow, and opens the promotion's details page on click. RenderContent does not add this instance
 * to the panel. Instead it creates a separate plain button with the same style, fills it and adds
 * that one, while the click handler stays bound to this instance's stored promotion.
 */
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Common.Constants;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Shared.Shared.Extensions;
using Valtara.ElsaVia.Windows.Pages;


namespace Valtara.ElsaVia.Windows.Extensions
{
    public class PromotionListingButton : Button
    {
        private PromotionViewModel promo;

        public PromotionListingButton(PromotionViewModel p)
        {
            promo = p;

            // The style is applied to this instance, which is never itself placed in the panel.
            Style = (System.Windows.Style)FindResource("PromotionsButton");

        }

        public void RenderContent(StackPanel panel)
        {
            // Each call creates and adds another button, so calling it twice gives two rows.
            Button newButton = new Button();
            newButton.Style = (System.Windows.Style)FindResource("PromotionsButton");

            var grid = new Grid();
            // The layout of the four text blocks in this grid comes entirely from their named
            // styles, not from code.
            grid.Style = (System.Windows.Style)FindResource("PromotionsButtonGrid");


            var textBlockName = new TextBlock();
            textBlockName.Style = (System.Windows.Style)FindResource("PromotionsDetailsDescriptionBlock");
            textBlockName.Text = promo.Name;
            grid.Children.Add(textBlockName);

            var textBlockCode = new TextBlock();
            textBlockCode.Style = (System.Windows.Style)FindResource("PromotionsDetailsWhiteStripBlock");
            textBlockCode.Text = "Code:";
            grid.Children.Add(textBlockCode);

            var textBlockCodeValue = new TextBlock();
            textBlockCodeValue.Style = (System.Windows.Style)FindResource("PromotionsDetailsCodeBlock");
            textBlockCodeValue.Text = promo.Code;
            grid.Children.Add(textBlockCodeValue);

            var textBlockArrow = new TextBlock();
            textBlockArrow.Style = (System.Windows.Style)FindResource("PromotionsDetailsFABlock");
            textBlockArrow.Text = FontAwesomeIcons.RightArrow.ToString();
            grid.Children.Add(textBlockArrow);

            newButton.Content = grid;
            newButton.Click += GoToPromotionsDetails;
            panel.Children.Add(newButton);
        }

        private void GoToPromotionsDetails(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new PromotionDetails(promo));
        }
    }
}
