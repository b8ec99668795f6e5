using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using System.Windows.Media;
using Colors = Valtara.ElsaVia.Common.Constants.Colors;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for CartMenu.xaml
    /// </summary>
    public partial class CartMenu : Page
    {
        /// <summary>
        /// Alpha out of 255, so every button is about 86% opaque (220 / 255 ≈ 0.86).
        /// </summary>
        private const int colorOpacity = 220;
        public CartMenu()
        {
            InitializeComponent();
            SetButtonColors();
        }

        private void SetButtonColors()
        {
            // The channels are brand colours from Colors, constants that the compiler checks fit
            // in a byte.
            var sampleRequestColor = new SolidColorBrush(new Color() { R = Colors.Teal.R, G = Colors.Teal.G, B = Colors.Teal.B, A = colorOpacity });
            SampleRequestLinkButton.Background = sampleRequestColor;

            var SKUListColor = new SolidColorBrush(new Color() { R = Colors.Green.R, G = Colors.Green.G, B = Colors.Green.B, A = colorOpacity });
            SKUEmailListLinkButton.Background = SKUListColor;

            var BurOrderFormColor = new SolidColorBrush(new Color() { R = Colors.Purple.R, G = Colors.Purple.G, B = Colors.Purple.B, A = colorOpacity });
            BurOrderFormLinkButton.Background = BurOrderFormColor;

            var BurLabelFormColor = new SolidColorBrush(new Color() { R = Colors.DarkGreenGray.R, G = Colors.DarkGreenGray.G, B = Colors.DarkGreenGray.B, A = colorOpacity });
            BurLabelFormLinkButton.Background = BurLabelFormColor;
        }



        //Navigates to the Sample Request Page
        private void SampleRequestLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Utility.Navigate(new SampleRequest());
        }

        //Navigates to the Bur Order Form Page
        private void BurOrderFormLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This handler is named in CartMenu.xaml, so renaming it means updating the Click
            // attribute there. A new page is created on each visit, so the form reloads its SKU
            // list and saved address every time.
            Utility.Navigate(new BurOrderForm());
        }

        //Navigates to the Bur Label Page
        private void BurLabelFormLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Utility.Navigate(new BurLabelForm());
        }

        //Navigates to the List SKU Emails Page
        private void SKUEmailListLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Utility.Navigate(new EmailSKUList());
        }

   

    }
}
