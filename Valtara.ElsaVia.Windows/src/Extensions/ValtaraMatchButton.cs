/*
 * Builds a tile for one of a competitor product's matched products, chosen by index, and adds it
 * to a wrap panel. The constructor picks the match entry and keeps the index. RenderContent stacks
 * text in a single grid cell by margins and always wires the click, which opens the comparison
 * page for the model at that same index. The colours and the match type come from the model, so
 * every tile for one model shares them.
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

namespace Valtara.ElsaVia.Windows.Extensions
{
    public class ValtaraMatchButton : Button
    {
        private ValtaraProductIDMatch match;

        private CompetitorProductWithMatchesViewModel model;

        private const int tileWidth = 180;
        private const int tileHeight = 120;
        private const int smallFontSize = 12;
        private const int iconFontSize = 16;
        private const int largeFontSize = 24;
        /// <summary>
        /// Stored next to match so that the comparison page receives the same position that was
        /// used to pick it.
        /// </summary>
        private int matchIndex;

        public ValtaraMatchButton(CompetitorProductWithMatchesViewModel mod, int index)
        {
            model = mod;
            // The index must be within ValtaraProductIDMatches, or construction throws.
            match = model.ValtaraProductIDMatches[index];

            Width = tileWidth;
            Height = tileHeight;

            Style = (System.Windows.Style)FindResource("ProductMatchButtonStyle");
            matchIndex = index;
        }

        public void RenderContent(WrapPanel panel)
        {
            // Convert.ToByte throws for any colour component outside 0 to 255; an alpha of 199
            // gives about 78 percent opacity.
            var color = new SolidColorBrush(new Color
            {
                R = Convert.ToByte(model.MatchColorR),
                G = Convert.ToByte(model.MatchColorG),
                B = Convert.ToByte(model.MatchColorB),
                A = 199
            });

            var grid = new Grid();
            grid.Width = tileWidth;
            grid.Height = tileHeight;
            grid.Background = color;
            
            var textBlockLength = new TextBlock
            {
                FontWeight = FontWeights.Bold,
                FontSize = smallFontSize,
                Style = (Style)FindResource("WhiteText"),
                Margin = new Thickness(0, 0, 0, 0)
            };

            // A match with no blade count shows its grit name instead; NumberOfBlades 6 would show
            // "6 Blades".
            if(!match.NumberOfBlades.HasValue)
            {
                textBlockLength.Text = match.GritTypeName;
            } else
            {
                textBlockLength.Text = match.NumberOfBlades + " Blades";
            }

            grid.Children.Add(textBlockLength);
            
            var textBlockType = new TextBlock
            {
                Style = (Style)FindResource("WhiteText"),
                Margin = new Thickness(0, 20, 0, 0),
                FontSize = smallFontSize,
                Text = match.BrandTypeName
            };
            grid.Children.Add(textBlockType);
            
   
            var textBlockMatchType = new TextBlock
            {
                Style = (Style)FindResource("WhiteText"),
                Margin = new Thickness(0, 70, 0, 0),
                FontSize = smallFontSize,
                Text = model.MatchTypeName
            };
            grid.Children.Add(textBlockMatchType);

            var textBlockStars = new TextBlock
            {
                Style = (Style)FindResource("FontAwesome"),
                Padding = new Thickness(6),
                Foreground = Brushes.White,
                Margin = new Thickness(0, 90, 0, 0),
                Text = string.Empty
            };

            // Each character of Stars is followed by a space, so a three-character string becomes
            // six characters, ending in a space.
            foreach (char star in model.Stars)
            {
                textBlockStars.Text = textBlockStars.Text + star.ToString() + " ";
            }

            grid.Children.Add(textBlockStars);

            // Render arrow
            var textBlockArrow = new TextBlock
            {
                FontSize = iconFontSize,
                Text = FontAwesomeIcons.RightArrow.ToString(),
                Style = (Style)FindResource("FontAwesome"),
                Margin = new Thickness(140, 90, 0, 0),
            };

            // Unlike ProductMatchButton, the click is wired for every tile; calling RenderContent
            // again would wire it twice, and AddChild below throws once content is set.
            Click += ProductMatchButton_Click;

            grid.Children.Add(textBlockArrow);


            Background = color;
            AddChild(grid);

            panel.Children.Add(this);
        }

        private void ProductMatchButton_Click(object sender, RoutedEventArgs e)
        {
            // Navigating through Utility refreshes the back button and the title once the
            // comparison page loads.
            Utility.Navigate(new ProductComparison(model, matchIndex));
        }
    }
}
