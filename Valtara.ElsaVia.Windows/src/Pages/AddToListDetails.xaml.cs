/*
 * Lists a product's SKUs as buttons so the user can add one to the list type chosen on the
 * previous page. The constructor sets the heading and builds the buttons straight away. Each
 * button carries its SKU's ID in DataID. Its click handler adds that ID to the list, confirms with
 * a message box and navigates back to the stored product page, as Cancel does.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

using Valtara.ElsaVia.Shared.Shared;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Constants;

using Valtara.ElsaVia.Shared.Shared.Models.Views;

using Valtara.ElsaVia.Windows.Extensions;

namespace Valtara.ElsaVia.Windows.Pages
{
	/// <summary>
	/// Interaction logic for AddToListDetails.xaml
	/// </summary>
	public partial class AddToListDetails : Page
	{
		private Page productDisplay;
		private ProductViewModel product;
		private MyListTypes listType;

		public AddToListDetails(ProductViewModel p, Page display, MyListTypes type)
		{
			product = p;
			listType = type;

			InitializeComponent();

			// An empty description falls back to the product ID: ProductID 42 shows "Product #42".
			// A null description is not equal to "", so it takes the else branch.
			if (product.Description == "")
			{
				ProductDescriptionLabel.Text = ("Product #" + product.ProductID);
			}
			else
			{
				ProductDescriptionLabel.Text = product.Description;
			}


			productDisplay = display;

			populateProductItems();
		}

		private void populateProductItems()
		{
			List<SKUViewModel> SKUs = DataManager.GetManufacturerSKUs(product.ProductID);

			// With no SKUs the message label is the panel's only child, since the loop below adds
			// nothing.
			if (SKUs.Count() == 0)
			{
				// We need to add a label here to tell the user that there are no SKUs for this product
				Label newLabel = new Label();

				newLabel.Content = "We're sorry, this product doesn't appear to have any items officially assigned right now.";
				OptionStackPanel.Children.Add(newLabel);
			}

			foreach (SKUViewModel s in SKUs)
			{
				DataButton newButton = new DataButton();
				newButton.Style = (Style)FindResource("AddToListPackageButtonStyle");

				// AddSKUToList reads this ID back from the clicked sender, so each button keeps
				// its own SKU ID.
				newButton.DataID = s.SKUID;

				Grid newGrid = new Grid();

				TextBlock FATextBlock = new TextBlock();
				FATextBlock.Style = (Style)FindResource("AddToListButtonFABlock");
				FATextBlock.Text = FontAwesomeIcons.Plus.ToString();
				newGrid.Children.Add(FATextBlock);

				TextBlock NumberTextBlock = new TextBlock();
				NumberTextBlock.Style = (Style)FindResource("AddToListButtonTextBlock");
				NumberTextBlock.Text = s.PackageName + ": " + s.Number;
				newGrid.Children.Add(NumberTextBlock);

				newButton.Content = newGrid;
				newButton.Click += AddSKUToList;
				OptionStackPanel.Children.Add(newButton);
			}
		}

		private void AddSKUToList(object sender, RoutedEventArgs e)
		{
			// Add SKU to list

			ListManager.AddTypeSKU((sender as DataButton).DataID, listType);
			MessageBox.Show("Item added to list!");
			Helpers.Utility.Navigate(productDisplay);
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			Helpers.Utility.Navigate(productDisplay);
		}
	}
}
