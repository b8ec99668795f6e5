/*
 * Shows the details of one promotion. The constructor stores the view model, builds the XAML
 * controls, and then fills them in, so InitializeComponent must run before RenderDetails can set
 * any text.
 */
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Valtara.ElsaVia.Windows.Pages
{
    public partial class PromotionDetails : Page
    {
        PromotionViewModel promo;

        public PromotionDetails(PromotionViewModel p)
        {
            promo = p;
            InitializeComponent();
            RenderDetails();
        }

        private void RenderDetails()
        {
            PromotionNameBlock.Text = promo.Name;
            PromotionCodeBlock.Text = promo.Code;
            PromotionDisclaimerBlock.Text = promo.Disclaimer;

            // A null ImageName leaves the image source unset; only the text fields are filled.
            if (promo.ImageName != null)
            {
                // The images are written to ResourceImages beside the program, whatever the
                // working directory.
                var path = ServiceManager.GetResourceImagesPath() + promo.ImageName;

                // The Uri constructor needs an absolute path here; a relative one would throw.
                PromotionImage.Source = new BitmapImage(new Uri(path));
            }

            ValidTextBlock.Text = promo.ValidDates;
            DetailsTextBlock.Text = promo.Details;
        }
    }
}
