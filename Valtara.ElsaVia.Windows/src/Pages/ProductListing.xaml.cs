/*
 * Shows a titled list of products as buttons in a wrap panel, or a single message when the list is
 * empty. Each button's name carries its list index, and a click parses that index back out to open
 * the product display page positioned on that product.
 */
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Extensions;
using Valtara.ElsaVia.Windows.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Valtara.ElsaVia.Windows.Pages
{
    public partial class ProductListing : Page
    {
        /// <summary>
        /// Kept so the click handler can pass the whole list, not just the clicked product, to the
        /// display page.
        /// </summary>
        List<ProductViewModel> products;

        public ProductListing(string title, string header, List<ProductViewModel> productList)
        {
            InitializeComponent();
            Title = title;
            ProductListingHeader.Text = header;
            products = productList;
            PopulateProductList();
        }

        public void PopulateProductList()
        {
            var count = products.Count();
            // The message block is added for an empty list, and the loop below then adds nothing.
            if (count == 0)
            {
                TextBlock block = new TextBlock();
                block.Text = "No results have been found for that search.";
                block.Style = (Style)FindResource("ParagraphStyle");
                OptionsWrapPanel.Children.Add(block);
            }

            foreach (var product in products)
            {
                ProductListingButton button = new ProductListingButton();
                button.Click += NavigateToProduct;
                // The name suffix is the product's list index, which NavigateToProduct reads back;
                // "ProductButton_3" opens index 3.
                button.Name = "ProductButton_" + products.IndexOf(product);
                button.Product = product;
                button.ProductID = product.ProductID;
                button.ProductIndex = products.IndexOf(product);

                button.ShapeNumber = product.ShapeNumber;
                button.ShankStyleName = product.ShankStyleName;
                button.HeadDiameter = product.HeadDiameter;
                button.HeadLength = product.HeadLength;

                button.RenderContent(OptionsWrapPanel);
            }
        }

        private void NavigateToProduct(object sender, RoutedEventArgs e)
        {
            // Splitting "ProductButton_3" on '_' gives ["ProductButton", "3"], so element 1
            // converts to the index 3.
            var index = System.Convert.ToInt32((sender as ProductListingButton).Name.Split('_')[1]);
            Utility.Navigate(new ShapeProductDisplay(products, index));
        }
    }
}
