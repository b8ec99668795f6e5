/*
 * Builds a fixed-size product tile whose content is a bold title, a multi-line description and a
 * right-arrow icon, then places the tile in the given panel. The caller sets Product, ShapeNumber
 * and ShankStyleName before calling RenderContent, which reads them to fill in the text. The
 * diameter and length lines come from formatting extensions on Product, not from the HeadDiameter
 * and HeadLength properties.
 */
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Shared.Shared.Extensions;
using System.Text;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Windows.Pages;

namespace Valtara.ElsaVia.Windows.Extensions
{
    public class ProductListingButton : Button
    {
        public ProductViewModel Product { get; set; }

        public int ProductID { get; set; }

        public int ProductIndex { get; set; }

        public string ShapeNumber { get; set; }
        public string ShankStyleName { get; set; }
        public decimal HeadDiameter { get; set; }
        public decimal HeadLength { get; set; }

        public ProductListingButton()
        {
            Width = 157;
            Height = 150;
            VerticalAlignment = VerticalAlignment.Top;
            Style = (System.Windows.Style)FindResource("ProductListingButtonStyle");
        }

        /// <summary>
        /// Product must be set before this runs, because its formatting and type checks are called
        /// on it directly. The tile adds itself to the panel as a child, so a second call fails:
        /// WPF lets an element have only one parent.
        /// </summary>
        public void RenderContent(WrapPanel panel)
        {
            var stackPanel = new StackPanel();

            var textBlockTitle = new TextBlock
            {
                FontWeight = FontWeights.Bold,
                Text = "Shape " + ShapeNumber
            };
            stackPanel.Children.Add(textBlockTitle);

            var textBlockName = new TextBlock();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Product.FormatDiameter() + " diameter");
            sb.AppendLine(Product.FormatLength() + " length");
            // Appending the name and then " Shank" yields a single line of the form "X Shank".
            sb.Append(ShankStyleName);
            sb.AppendLine(" Shank");

            // Only carbides show a blade count; every other type shows its grit.
            if(Product.IsCarbide())
            {
                sb.AppendLine(Product.NumberOfBlades + " Blades");
            } else
            {
                sb.AppendLine(Product.GritTypeName + " Grit");
            }

            textBlockName.Text = sb.ToString();

            stackPanel.Children.Add(textBlockName);            

            // Render arrow
            var textBlockArrow = new TextBlock
            {
                Style = (Style)FindResource("FontAwesome"),
                HorizontalAlignment = HorizontalAlignment.Right,
                Text = FontAwesomeIcons.RightArrow.ToString()
            };

            stackPanel.Children.Add(textBlockArrow);

            Content = stackPanel;

            panel.Children.Add(this);
        }
    }
}
