using System;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Windows.Core;

namespace Valtara.ElsaVia.Windows.Pages
{
    public partial class Help : Page
    {
        public Help()
        {
            InitializeComponent();
            // {0} is the current year from the clock, {1} is AppSettings.CurrentAppVersionID shown
            // as the SQL version, and {2} is the data version ID from DataManager. The text is
            // built once, so it does not change while the page stays open.
            HelpContent.Text = String.Format("Valtara FenreRo App: Version 1.0 February 2015 \n" +
                                                        "\n" +
                                                        "Thank you for downloading the VALTARA FenreRo App.  Please keep in mind that this app will update content when first opened to make sure you have the most current reference information.  Load times will decrease on subsequent opens.  For technical assistance on using this app, or to provide suggested improvements, please contact J. Doe at j.doe@support.example." +
                                                        "\n\nCopyright © {0} VALTARA International Inc." +
                                                        "\n\nSQL Version: {1}\nData Version: {2}",
                                                        DateTime.Now.Year, AppSettings.CurrentAppVersionID, DataManager.GetCurrentDataVersionID());
        }
    }
}
