using System;
using System.Windows;
using System.Windows.Media;
using Valtara.ElsaVia.Windows.Helpers;
using System.Windows.Controls;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for MainMenu.xaml
    /// </summary>
    public partial class MainMenu : Page
    {
        /// <summary>
        /// Alpha shared by every menu button. 220 of 255 is about 86% opaque, so a little of the
        /// page behind shows through each color.
        /// </summary>
        private const int colorOpacity = 220;
        public MainMenu()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the named buttons exist only once the
            // XAML has loaded.
            SetButtonColors();
        }

        /// <summary>
        /// Each button gets its own RGB with the shared alpha. Convert.ToByte throws
        /// OverflowException for a value outside 0–255, so a bad channel value fails when the menu
        /// is built.
        /// </summary>
        private void SetButtonColors()
        {
            CarbideRotaryLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(133),
                G = Convert.ToByte(113),
                B = Convert.ToByte(77),
                A = Convert.ToByte(colorOpacity)
            });

            DiamondRotaryLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(99),
                G = Convert.ToByte(50),
                B = Convert.ToByte(56),
                A = Convert.ToByte(colorOpacity)
            });

            ONCEDiamondLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(95),
                G = Convert.ToByte(131),
                B = Convert.ToByte(156),
                A = Convert.ToByte(colorOpacity)
            });

            SKUFinderLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(188),
                G = Convert.ToByte(119),
                B = Convert.ToByte(44),
                A = Convert.ToByte(colorOpacity)
            });

            SampleRequestLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(46),
                G = Convert.ToByte(123),
                B = Convert.ToByte(133),
                A = Convert.ToByte(colorOpacity)
            });

            SKUEmailListLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(109),
                G = Convert.ToByte(160),
                B = Convert.ToByte(42),
                A = Convert.ToByte(colorOpacity)
            });

            BurOrderFormLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(80),
                G = Convert.ToByte(43),
                B = Convert.ToByte(87),
                A = Convert.ToByte(colorOpacity)
            });

            BurLabelFormLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(44),
                G = Convert.ToByte(69),
                B = Convert.ToByte(74),
                A = Convert.ToByte(colorOpacity)
            });

            PromotionsLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(39),
                G = Convert.ToByte(84),
                B = Convert.ToByte(169),
                A = Convert.ToByte(colorOpacity)
            });

            RequestRepLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(148),
                G = Convert.ToByte(54),
                B = Convert.ToByte(55),
                A = Convert.ToByte(colorOpacity)
            });

            HelpLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(205),
                G = Convert.ToByte(86),
                B = Convert.ToByte(44),
                A = Convert.ToByte(colorOpacity)
            });

            ChooseDistributorLinkButton.Background = new SolidColorBrush(new Color()
            {
                R = Convert.ToByte(82),
                G = Convert.ToByte(86),
                B = Convert.ToByte(89),
                A = Convert.ToByte(colorOpacity)
            });
        }

        /// <summary>
        /// These three buttons differ only in the number passed to
        /// UIHelper.BrandGroupingPageSelection. Keep each number tied to its button.
        /// </summary>
        private void CarbideRotaryLinkButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.BrandGroupingPageSelection(1);
        }

        private void DiamondRotaryLinkButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.BrandGroupingPageSelection(2);
        }

        private void ONCEDiamondLinkButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.BrandGroupingPageSelection(3);
        }

        private void SKUFinderLinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Every navigation builds a fresh page, so a page's state is rebuilt on each visit.
            // ChooseDistributor, for example, re-reads the saved distributor each time.
            Utility.Navigate(new SKUFinder());
        }

        private void ChooseDistributorLinkButton_Click(object sender, RoutedEventArgs e)
        {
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

        /// <summary>
        /// The XAML wires BurOrderFormLinkButton to this handler by name, so renaming it also means
        /// changing the Click attribute.
        /// </summary>
        private void BurOrderFormLinkButton_Copy_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new BurOrderForm());
        }

        private void HelpLinkButton_Click(object sender, RoutedEventArgs e)
        {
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
            Utility.Navigate(new EmailSKUList());
        }
    }
}
