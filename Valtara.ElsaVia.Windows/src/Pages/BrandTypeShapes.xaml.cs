/*
 * Builds a page of shape buttons for either a brand type or a product type, and opens a product
 * listing when a shape is clicked. The constructor picks the mode from whether product is null,
 * stores the matching view model in a field, loads that mode's shapes from DataManager and passes
 * them to PopulateShapes with only one of the two IDs set. PopulateShapes attaches the click
 * handler for that mode, and the handler later reads the stored field. The field set in the
 * constructor must therefore match the ID passed to PopulateShapes.
 */
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Windows.Extensions;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for BrandTypeShapes.xaml
    /// </summary>
    public partial class BrandTypeShapes : Page
    {
        /// <summary>
        /// Set only in brand mode and left null in product mode, where NavigateToBrandProductList
        /// is never attached.
        /// </summary>
        private BrandTypeViewModel thisBrand;
        /// <summary>
        /// Set only in product mode and left null in brand mode, where
        /// NavigateToProductTypeProductList is never attached.
        /// </summary>
        private ProductTypeViewModel thisProduct;

        public BrandTypeShapes(BrandTypeViewModel brand, ProductTypeViewModel product)
        {
            InitializeComponent();

            // Both branches replace this empty list, so it only gives the variable a starting
            // value.
            List<ShapeViewModel> shapes = new List<ShapeViewModel>();

            // A non-null product always wins, and brand is then not read at all. In brand mode
            // brand must be non-null, because its Name and BrandTypeID are read.
            if (product == null)
            {
                this.Title = "Select a " + brand.Name + " Shape";
                thisBrand = brand;
                shapes = DataManager.GetValtaraBrandTypeShapes(brand.BrandTypeID);
                PopulateShapes(shapes, brand.BrandTypeID, null);
            }
            else
            {
                this.Title = "Select a " + product.Name + " Shape";
                thisProduct = product;
                shapes = DataManager.GetValtaraProductTypeShapes(product.ProductTypeID);
                PopulateShapes(shapes, null, product.ProductTypeID);
            }
        }

        /// <summary>
        /// The mode is decided by brandTypeID alone: a null brandTypeID attaches the product-type
        /// handler, and productTypeID is not read here. The panel is cleared first, so a repeat
        /// call replaces the buttons instead of adding to them.
        /// </summary>
        public void PopulateShapes(List<ShapeViewModel> shapes, int? brandTypeID, int? productTypeID)
        {
            OptionStackPanel.Children.Clear();

            // With no shapes, one placeholder button is added with the same styles but no DataID
            // or click handler, and the loop below then runs zero times.
            if (shapes.Count() == 0)
            {
                DataButton shapeButton = new DataButton();
                shapeButton.Style = (Style)FindResource("BrandTypeShapeButtonStyle");

                Grid shapeGrid = new Grid();
                shapeGrid.Style = (Style)FindResource("BrandTypeShapeButtonGrid");

                TextBlock noBrandsAvailable = new TextBlock();
                noBrandsAvailable.Style = (Style)FindResource("BrandTypeShapeButtonNameBlock");
                noBrandsAvailable.Text = "No shapes are currently available for this product type.";
                noBrandsAvailable.Margin = new System.Windows.Thickness(10, 10, 0, 0);
                noBrandsAvailable.Width = 200;
                noBrandsAvailable.Height = 120;
                shapeGrid.Children.Add(noBrandsAvailable);

                shapeButton.Content = shapeGrid;
                OptionStackPanel.Children.Add(shapeButton);
            }

            foreach (var s in shapes)
            {
                DataButton shapeButton = new DataButton();
                shapeButton.Style = (Style)FindResource("BrandTypeShapeButtonStyle");
                // The click handler reads the shape's ID and name back from the sender, so these
                // two values are all that reaches it.
                shapeButton.DataID = s.ShapeID;
                shapeButton.DataName = s.Name;

                if (!brandTypeID.HasValue)
                {
                    shapeButton.Click += NavigateToProductTypeProductList;
                }
                else
                {
                    shapeButton.Click += NavigateToBrandProductList;
                }

                Grid shapeGrid = new Grid();
                shapeGrid.Style = (Style)FindResource("BrandTypeShapeButtonGrid");

                Grid shapeImageGrid = new Grid();
                shapeImageGrid.Style = (Style)FindResource("BrandTypeShapeImageGrid");

                Image shapeImage = new Image();
                shapeImage.Style = (Style)FindResource("BrandTypeShapeImage");

                // A null FileName leaves the Image without a source, and the button still shows
                // the name, count and arrow.
                if (s.FileName != null)
                {
                    string shapeImagePath = "";

                    // Any exception while building the URI or loading the bitmap is swallowed, so
                    // only that shape's image stays blank and the rest of the list is still built.
                    try
                    {
                        // Uri needs an absolute path, hence the prefix: the ResourceImages folder
                        // beside the program, where the images are written.
                        shapeImagePath = ServiceManager.GetResourceImagesPath() + s.FileName;
                        shapeImage.Source = new BitmapImage(new Uri(shapeImagePath));
                    }
                    catch
                    { }
                }
                shapeImageGrid.Children.Add(shapeImage);
                shapeGrid.Children.Add(shapeImageGrid);

                TextBlock shapeNameTextBlock = new TextBlock();
                shapeNameTextBlock.Style = (Style)FindResource("BrandTypeShapeButtonNameBlock");
                shapeNameTextBlock.Text = s.Name;
                shapeGrid.Children.Add(shapeNameTextBlock);

                TextBlock shapeProductCountTextBlock = new TextBlock();
                shapeProductCountTextBlock.Style = (Style)FindResource("BrandTypeShapeButtonNumberBlock");
                shapeProductCountTextBlock.Text = s.ProductCount + " Product";
                // Adds "s" unless the count is exactly one: 0 gives "0 Products", 1 gives "1
                // Product" and 2 gives "2 Products".
                if (s.ProductCount != 1) { shapeProductCountTextBlock.Text = shapeProductCountTextBlock.Text + "s"; }
                shapeGrid.Children.Add(shapeProductCountTextBlock);

                TextBlock shapeArrowTextBlock = new TextBlock();
                shapeArrowTextBlock.Style = (Style)FindResource("BrandTypeShapeButtonFABlock");
                shapeArrowTextBlock.Text = FontAwesomeIcons.RightArrow.ToString();
                shapeGrid.Children.Add(shapeArrowTextBlock);

                shapeButton.Content = shapeGrid;
                OptionStackPanel.Children.Add(shapeButton);
            }
        }

        /// <summary>
        /// Loads the products for the stored product type and the clicked shape's ID, then opens a
        /// listing whose subtitle is the type name and the shape name joined by " | ".
        /// </summary>
        private void NavigateToProductTypeProductList(object sender, System.Windows.RoutedEventArgs e)
        {
            DataButton b = sender as DataButton;
            int id = b.DataID;
            string name = b.DataName;

            List<ProductViewModel> products = DataManager.GetValtaraProductTypeShapeProducts(thisProduct.ProductTypeID, id);
            string title = "Products by Shape";
            string subTitle = thisProduct.Name + " | " + name;
            Utility.Navigate(new ProductListing(title, subTitle, products));
        }

        /// <summary>
        /// Loads the products for the stored brand type and the clicked shape's ID, then opens the
        /// same kind of listing with the brand name and the shape name as its subtitle.
        /// </summary>
        private void NavigateToBrandProductList(object sender, System.Windows.RoutedEventArgs e)
        {
            DataButton b = sender as DataButton;
            int id = b.DataID;
            string name = b.DataName;

            List<ProductViewModel> products = DataManager.GetValtaraBrandTypeShapeProducts(thisBrand.BrandTypeID, id);
            string title = "Products by Shape";
            string subTitle = thisBrand.Name + " | " + name;
            Utility.Navigate(new ProductListing(title, subTitle, products));
        }
    }
}
