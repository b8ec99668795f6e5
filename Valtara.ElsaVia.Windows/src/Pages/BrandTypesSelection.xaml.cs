/*
 * Shows one button per brand type and opens the shape page for the one clicked. Each button
 * carries only its BrandTypeID in DataID. NavigateToShape reads that ID back, fetches the brand
 * type again through DataManager and opens BrandTypeShapes with a null product, which puts that
 * page in brand mode.
 */
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Windows.Extensions;
using Valtara.ElsaVia.Windows.Helpers;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;


namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for BrandTypesSelection.xaml
    /// </summary>
    public partial class BrandTypesSelection : Page
    {
        public BrandTypesSelection(List<BrandTypeViewModel> brands)
        {
            InitializeComponent();
            ShowButtons(brands);
        }

        private void ShowButtons(List<BrandTypeViewModel> brands)
        {
            // Clearing first means a second call replaces the buttons instead of appending to
            // them. An empty list leaves the panel empty, with no placeholder.
            OptionStackPanel.Children.Clear();

            foreach (BrandTypeViewModel b in brands)
            {
                DataButton brandButton = new DataButton();
                brandButton.Style = (Style)FindResource("BrandTypeButtonStyle");

                Grid brandGrid = new Grid();
                brandGrid.Style = (Style)FindResource("BrandTypeButtonGrid");

                TextBlock typeTxtBlock = new TextBlock();
                typeTxtBlock.Style = (Style)FindResource("BrandTypeButtonTextBlock");
                typeTxtBlock.Text = b.Name;
                brandGrid.Children.Add(typeTxtBlock);

                TextBlock typeArrow = new TextBlock();
                typeArrow.Style = (Style)FindResource("BrandTypeButtonFABlock");
                typeArrow.Text = FontAwesomeIcons.RightArrow.ToString();
                brandGrid.Children.Add(typeArrow);

                brandButton.Content = brandGrid;
                // Only the ID travels on the button, and the name shown here is not reused on
                // click.
                brandButton.DataID = b.BrandTypeID;
                brandButton.Click += NavigateToShape;
                OptionStackPanel.Children.Add(brandButton);
            }
        }

        private void NavigateToShape(object sender, System.Windows.RoutedEventArgs e)
        {
            // The brand is fetched again by ID rather than taken from the list the page was built
            // from.
            int id = (sender as DataButton).DataID;
            Utility.Navigate(new BrandTypeShapes(DataManager.GetBrandType(id), null));
        }

    }
}
