using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using System.Windows.Media;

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
            // Convert.ToByte throws OverflowException outside 0–255, so each channel must stay in
            // that range.
            var sampleRequestColor = new SolidColorBrush(new Color() { R = Convert.ToByte(46), G = Convert.ToByte(123), B = Convert.ToByte(133), A = Convert.ToByte(colorOpacity) });
            SampleRequestLinkButton.Background = sampleRequestColor;

            var SKUListColor = new SolidColorBrush(new Color() { R = Convert.ToByte(109), G = Convert.ToByte(160), B = Convert.ToByte(42), A = Convert.ToByte(colorOpacity) });
            SKUEmailListLinkButton.Background = SKUListColor;

            var BurOrderFormColor = new SolidColorBrush(new Color() { R = Convert.ToByte(80), G = Convert.ToByte(43), B = Convert.ToByte(87), A = Convert.ToByte(colorOpacity) });
            BurOrderFormLinkButton.Background = BurOrderFormColor;

            var BurLabelFormColor = new SolidColorBrush(new Color() { R = Convert.ToByte(44), G = Convert.ToByte(69), B = Convert.ToByte(74), A = Convert.ToByte(colorOpacity) });
            BurLabelFormLinkButton.Background = BurLabelFormColor;
        }



        //Navigates to the Sample Request Page
        private void SampleRequestLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Utility.Navigate(new SampleRequest());
        }

        //Navigates to the Bur Order Form Page
        private void BurOrderFormLinkButton_Copy_Click(object sender, System.Windows.RoutedEventArgs e)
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
