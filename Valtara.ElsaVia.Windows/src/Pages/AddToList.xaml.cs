/*
 * Shows a product's description and lets the user pick one of three lists to add it to. Each
 * choice opens an AddToListDetails page for that list type, passing along the product and the page
 * to return to. Cancel goes straight back to that page.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;


using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Managers;

using Valtara.ElsaVia.Shared.Shared.Models.Views;

namespace Valtara.ElsaVia.Windows.Pages
{
	/// <summary>
	/// Interaction logic for AddToList.xaml
	/// </summary>
	public partial class AddToList : Page
	{
		/// <summary>
		/// The page that Cancel returns to. It is handed on to AddToListDetails so that page can
		/// return to the same place.
		/// </summary>
		private Page productDisplay;
		private ProductViewModel product;

		public AddToList(ProductViewModel p, Page display)
		{
			InitializeComponent();

			productDisplay = display;
			product = p;

			ProductDescriptionLabel.Text = product.Description;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			Helpers.Utility.Navigate (productDisplay);
		}

		/// <summary>
		/// The email button maps to EmailMyItemList, the order button to MyBurOrderForm and the label
		/// button to MyBurLabels.
		/// </summary>
		private void AddToEmailListButton_Click(object sender, RoutedEventArgs e)
		{
			Helpers.Utility.Navigate (new AddToListDetails(product, productDisplay, MyListTypes.EmailMyItemList));
		}

		private void AddToBurOrderListButton_Click(object sender, RoutedEventArgs e)
		{
			Helpers.Utility.Navigate (new AddToListDetails(product, productDisplay, MyListTypes.MyBurOrderForm));
		}

		private void AddToBurLabelListButton_Click(object sender, RoutedEventArgs e)
		{
			Helpers.Utility.Navigate (new AddToListDetails(product, productDisplay, MyListTypes.MyBurLabels));
		}
	}
}
