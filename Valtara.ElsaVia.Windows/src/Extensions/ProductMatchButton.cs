/*
 * Builds a tinted tile for one competitor product and its match result, then adds the tile to a
 * wrap panel. The constructor stores the view model and applies the size and style. RenderContent
 * then layers text blocks in a single grid cell, placing each one by its margin, and wires the
 * click only for tiles that show the arrow. The click opens the match details page for the same
 * model.
 */
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Valtara.ElsaVia.Windows.Pages;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Shared.Shared.Managers;

namespace Valtara.ElsaVia.Windows.Extensions
{
    /// <summary>
    /// Tile summarising one competitor product and its match. Only match types other than NoMatch
    /// and NotFound navigate to details.
    /// </summary>
    public class ProductMatchButton : Button
    {
        /// <summary>
        /// Used both for rendering and by the click handler, which passes it on to the details
        /// page.
        /// </summary>
        private CompetitorProductWithMatchesViewModel model;

        private const int tileWidth = 150;
        private const int tileHeight = 157;
        private const int smallFontSize = 12;
        private const int iconFontSize = 16;
        private const int largeFontSize = 24;

        public ProductMatchButton(CompetitorProductWithMatchesViewModel m)
        {
            model = m;

            Width = tileWidth;
            Height = tileHeight;

            Style = (System.Windows.Style)FindResource("ProductMatchButtonStyle");
        }

        public void RenderContent(WrapPanel panel)
        {
            // Each colour component goes through Convert.ToByte, which throws when a value is
            // outside 0 to 255; an alpha of 199 leaves the tile about 78 percent opaque.
            var color = new SolidColorBrush(new Color
            {
                R = Convert.ToByte(model.MatchColorR),
                G = Convert.ToByte(model.MatchColorG),
                B = Convert.ToByte(model.MatchColorB),
                A = 199
            });

            // All children share the grid's single cell, so their positions come only from their
            // margins: SKU at the top left, match number 120 to the right, brand block 20 down,
            // description 120 down, arrow at 125 across and 128 down.
            var grid = new Grid();
            grid.Width = tileWidth;
            grid.Height = tileHeight;
            grid.Background = color;

            var textBlockCompetitorSKU = new TextBlock
            {
                Text = model.CompetitorSKUNumber,
                FontSize = smallFontSize,
                Background = color,
                Style = (Style)FindResource("WhiteText"),
            };
            grid.Children.Add(textBlockCompetitorSKU);
                        
            var textBlockMatchNumber = new TextBlock
            {
                Text = model.MatchNumber.ToString(),
                FontSize = largeFontSize,
                Margin = new Thickness(120, 0, 0, 0),
                Style = (Style)FindResource("WhiteText"),
            };
            grid.Children.Add(textBlockMatchNumber);

            var stackPanelLogo = new StackPanel
            {
                Width = tileWidth,
                Height = 78,
                Margin = new Thickness(0, 20, 0, 0)
            };

            // A missing competitor product leaves both brand lines empty instead of failing.
            var textBlockBrand = new TextBlock
            {
                FontSize = smallFontSize,
                FontWeight = FontWeights.Bold,
                Padding = new Thickness(6, 0, 6, 0),
                Style = (Style)FindResource("WhiteText"),
                Text = model.CompetitorProduct == null ? "" : model.CompetitorProduct.Description
            };
            stackPanelLogo.Children.Add(textBlockBrand);

            var textBlockCompetitor = new TextBlock
            {
                FontSize = smallFontSize,
                Padding = new Thickness(6, 0, 6, 0),
                Style = (Style)FindResource("WhiteText"),
                Text = model.CompetitorProduct == null ? "" : model.CompetitorProduct.ManufacturerName
            };
            stackPanelLogo.Children.Add(textBlockCompetitor);
            
            grid.Children.Add(stackPanelLogo);
            
            var textBlockMatchDescription = new TextBlock
            {
                FontSize = smallFontSize,
                Style = (Style)FindResource("WhiteText"),
                Text = model.MatchDescription,
                Margin = new Thickness(0, 120, 0, 0)
            };
            grid.Children.Add(textBlockMatchDescription);

            // Render arrow
            if (model.MatchTypeID != MatchTypeIDs.NoMatch && model.MatchTypeID != MatchTypeIDs.NotFound)
            {
                var textBlockArrow = new TextBlock
                {
                    FontSize = iconFontSize,
                    Text = FontAwesomeIcons.RightArrow.ToString(),
                    Style = (Style)FindResource("FontAwesome"),
                    Margin = new Thickness(125, 128, 0, 0),
                };

                Click += ProductMatchButton_Click;

                grid.Children.Add(textBlockArrow);
            }

            Background = color;
            // AddChild sets the button's content and throws if content is already set, so
            // RenderContent works only once per tile.
            AddChild(grid);

            panel.Children.Add(this);
        }

        private void ProductMatchButton_Click(object sender, RoutedEventArgs e)
        {
            // Navigating through Utility refreshes the back button and the page title once the
            // details page loads.
            Utility.Navigate(new MatchSearchResultsDetails(model));
        }
    }
}
