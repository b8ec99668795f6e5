/*
 * This is the main navigation page. On construction it paints each menu button with a semi-opaque
 * brush built from a brand colour. Each button's click then either opens a new page instance
 * through Utility.Navigate or, for the three product groupings, passes the grouping's enum value
 * as an int to UIHelper.BrandGroupingPageSelection. No state is kept between clicks, and every
 * navigation builds a fresh page, so pages such as ChooseDistributor and EmailSKUList reload their
 * data each time.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Valtara.ElsaVia.Windows.Helpers;
using System.Windows.Controls;
using Valtara.ElsaVia.Common.Enums;
using Colors = Valtara.ElsaVia.Common.Constants.Colors;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for MainMenu.xaml
    /// </summary>
    public partial class MainMenu : Page
    {
        /// <summary>
        /// This alpha is shared by all button brushes: 220 out of 255 is about 86% opaque, so the
        /// page background shows through slightly.
        /// </summary>
        private const int colorOpacity = 220;
        public MainMenu()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the buttons it paints are created from
            // the XAML there.
            SetButtonColors();
        }

        /// <summary>
        /// Each button gets its own brand colour from Colors with the shared alpha. The channels are
        /// constants, so the compiler checks that each fits in a byte.
        /// </summary>
        private void SetButtonColors()
        {
            // Colors here is the alias for the app's constant class, not
            // System.Windows.Media.Colors, which the System.Windows.Media import would otherwise
            // bring in. Only R, G and B are copied, so any alpha a constant carries is replaced by
            // colorOpacity.
            CarbideRotaryLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.MidwestCarbideBlue.R,
                G = Colors.MidwestCarbideBlue.G,
                B = Colors.MidwestCarbideBlue.B,
                A = colorOpacity
            });

            DiamondRotaryLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.MidwestDiamondMaroon.R,
                G = Colors.MidwestDiamondMaroon.G,
                B = Colors.MidwestDiamondMaroon.B,
                A = colorOpacity
            });

            ONCEDiamondLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.MidwestONCEDiamondBlue.R,
                G = Colors.MidwestONCEDiamondBlue.G,
                B = Colors.MidwestONCEDiamondBlue.B,
                A = colorOpacity
            });

            SKUFinderLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Orange.R,
                G = Colors.Orange.G,
                B = Colors.Orange.B,
                A = colorOpacity
            });

            SampleRequestLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Teal.R,
                G = Colors.Teal.G,
                B = Colors.Teal.B,
                A = colorOpacity
            });

            SKUEmailListLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Green.R,
                G = Colors.Green.G,
                B = Colors.Green.B,
                A = colorOpacity
            });

            BurOrderFormLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Purple.R,
                G = Colors.Purple.G,
                B = Colors.Purple.B,
                A = colorOpacity
            });

            BurLabelFormLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.DarkGreenGray.R,
                G = Colors.DarkGreenGray.G,
                B = Colors.DarkGreenGray.B,
                A = colorOpacity
            });

            PromotionsLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Blue.R,
                G = Colors.Blue.G,
                B = Colors.Blue.B,
                A = colorOpacity
            });

            RequestRepLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Red.R,
                G = Colors.Red.G,
                B = Colors.Red.B,
                A = colorOpacity
            });

            HelpLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.BrightOrange.R,
                G = Colors.BrightOrange.G,
                B = Colors.BrightOrange.B,
                A = colorOpacity
            });

            ChooseDistributorLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Colors.Gray.R,
                G = Colors.Gray.G,
                B = Colors.Gray.B,
                A = colorOpacity
            });
        }

        /// <summary>
        /// These three buttons differ only in the brand grouping passed to
        /// UIHelper.BrandGroupingPageSelection. Keep each grouping tied to its button.
        /// </summary>
        private void CarbideRotaryLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast to int suits the int parameter, so renumbering or reordering
            // BrandGroupingEnum changes the value this button sends.
            UIHelper.BrandGroupingPageSelection((int)BrandGroupingEnum.Carbide_Rotary_Instruments);
        }

        private void DiamondRotaryLinkButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.BrandGroupingPageSelection((int)BrandGroupingEnum.Diamond_Rotary_Instruments);
        }

        private void ONCEDiamondLinkButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.BrandGroupingPageSelection((int)BrandGroupingEnum.ONCE_Diamonds);
        }

        private void SKUFinderLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // This click and the ones below each construct a new page instance, so no state from
            // an earlier visit to that page is reused.
            Utility.Navigate(new SKUFinder());
        }

        private void ChooseDistributorLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // ChooseDistributor's constructor checks the saved distributor, so opening it from
            // here shows the current setting.
            Utility.Navigate(new ChooseDistributor());
        }
        
        private void SampleRequestLinkButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new SampleRequest());
        }

        private void PromotionsLinkButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new Promotions());
        }

        private void BurOrderFormLinkButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new BurOrderForm());
        }

        private void HelpLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Help reads the year and version IDs in its constructor, so they are refreshed on
            // each visit.
            Utility.Navigate(new Help());
        }

        private void BurLabelFormLinkButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new BurLabelForm());
        }

        private void RequestRepLinkButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new RequestRep());
        }

        private void SKUEmailListLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // EmailSKUList reloads the SKU list and starts every box checked on each visit, so
            // earlier unchecks are not kept.
            Utility.Navigate(new EmailSKUList());
        }
    }
}
