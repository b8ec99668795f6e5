/*
 * WPF helper extensions for loading a named resource image into an Image control and for sizing a
 * TextBlock to fit its text. SetImage looks for the file in the local resource folder and asks
 * ServiceManager to write it to disk when it is absent. If the file is still missing, it falls
 * back to a placeholder bundled in the assembly. AutoAdjustHeight measures the text on a single
 * line through CalculateSize, then turns that width into a line count and a height.
 */
using Valtara.ElsaVia.Shared.Shared.Managers;
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Valtara.ElsaVia.Windows.Core
{
    public static class WindowsExtensions
    {
        public static void SetImage(this System.Windows.Controls.Image image, string imageName, int? maxWidth = null, int? maxHeight = null, bool narrowVersion = false)
        {
            // The folder path and file name are joined by plain concatenation, so the folder path
            // must already end with a separator.
            string resourceImagePath = ServiceManager.GetResourceImagesPath();

            if (imageName == null)
            {
                imageName = "";
            }

            imageName = ResourceManager.StripGarbageXMLValues(imageName);

            //If image not found, it's possible another device recently created this resource image, download it before we
            //tell the UI to just show a blank image.
            if (!File.Exists(resourceImagePath + imageName))
            {
                ServiceManager.WriteResourceFileToDisk(imageName);
                // Checked again after the download attempt; the placeholder is used only if the
                // file still does not exist.
                if (!File.Exists(resourceImagePath + imageName))
                {
                    if (narrowVersion)
                    {
                        imageName = "no_image.jpg";
                    }
                    else
                    {
                        imageName = "no_image.jpg";
                    }

                    // The placeholder is a relative pack URI into this assembly's Media folder,
                    // not a file on disk.
                    image.Source = new BitmapImage(new Uri("/Valtara.ElsaVia.Windows;component/Media/" + imageName, UriKind.Relative));
                }
                else
                {
                    image.Source = new BitmapImage(new Uri(resourceImagePath + imageName));
                }
            }
            else
            {
                image.Source = new BitmapImage(new Uri(resourceImagePath + imageName));
            }
        }

        public static void AutoAdjustHeight(this TextBlock textBlock)
        {
            var textBlockSize = textBlock.CalculateSize();

            // The line count is the one-line text width divided by the block's set width, rounded
            // up: text 300 wide in a 120-wide block gives ceil(2.5) = 3 lines, so the height
            // becomes three times the one-line height.
            var height = Math.Ceiling(textBlockSize.Width / textBlock.Width);
            textBlock.Height = height * textBlockSize.Height;

            if (height > 1)
            {
                textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            }
        }

        public static Size CalculateSize(this TextBlock textBlock)
        {
            return CalculateSize(textBlock.Text, textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch, textBlock.FontSize);
        }

        public static Size CalculateSize(this string text, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch, double fontSize)
        {
            var formattedText = new FormattedText(
                text,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
                fontSize,
                Brushes.Black);

            return new Size(formattedText.Width, formattedText.Height);
        }
    }
}
