/*
 * Shows each SKU from DataManager.GetEmailSKUs as a checked box and tracks whether it is included
 * on the matching view model in currentSKUList. The send button builds a SKUEmailDTO from the
 * included SKU IDs, the typed email and the saved session and distributor. Sending stops early
 * when there is no connection or when Validate returns messages. Only after the request is handed
 * to ServiceManager is the email saved as the next default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Windows.Extensions;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Windows.Properties;
using Valtara.ElsaVia.Windows.Helpers;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for EmailSKUList.xaml
    /// </summary>
    public partial class EmailSKUList : Page
    {
        /// <summary>
        /// This list is shared between rendering and the handlers, and each box's DataID points
        /// back to one entry here by SKUID.
        /// </summary>
        private List<EmailSKUViewModel> currentSKUList;
        public EmailSKUList()
        {
            InitializeComponent();

            // Prefills the email saved by the last send that got past validation.
            if (Settings.Default.Email != "") { EmailSKUEmailConfirm.Text = Settings.Default.Email; }
            
            DisplayCurrentSKUs();
        }

        public void DisplayCurrentSKUs()
        {
            currentSKUList = DataManager.GetEmailSKUs();

            // With no SKUs a notice label is shown, and the loop below adds nothing.
            if (currentSKUList.Count() < 1) 
            {
                var label = new Label();
                label.Content = "You currently have no SKUs in your email list.";
                EmailSKUListPanel.Children.Add(label);
            }

            foreach (var sku in currentSKUList)
            { 
                SetRow(sku);
            }
        }

        private void SetRow(EmailSKUViewModel sku)
        {
            var option = new DataCheckBox();
            option.Content = sku.SKU;
            option.DataID = sku.SKUID;
            // The box and the model both start as included, and CheckBox_Event depends on that
            // because it flips IsIncluded instead of reading IsChecked.
            option.IsChecked = true;
            sku.IsIncluded = true;
            option.Unchecked += new RoutedEventHandler(CheckBox_Event);
            option.Checked += new RoutedEventHandler(CheckBox_Event);
            EmailSKUListPanel.Children.Add(option);
        }

        public void CheckBox_Event(object sender, RoutedEventArgs e)
        {
            var clicked_option = (DataCheckBox)e.Source;
            // First() throws if no entry has this SKUID, and with duplicate SKUIDs only the first
            // matching entry is toggled.
            var selectedSKU = currentSKUList.Where(s => s.SKUID == clicked_option.DataID).First();
            // This toggles rather than reading the box's IsChecked, so each Checked or Unchecked
            // event must stand for exactly one change of state.
            if (selectedSKU.IsIncluded)
            {
                selectedSKU.IsIncluded = false;
            }
            else { 
                selectedSKU.IsIncluded = true;
            }
        }

        private void EmailSKUListButton_Click(object sender, RoutedEventArgs e)
        {
            var email = EmailSKUEmailConfirm.Text;

            // The connection is checked before anything is built or validated, and the typed email
            // is not saved in this case.
            if (!Settings.Default.HasConnection)
            {
                Utility.NoConnectionMessage();
                return;
            }

            var skuIDs = new List<int>();

            // For example, three SKUs with the second one unchecked give skuIDs holding the first
            // and third SKUID.
            foreach (var sku in currentSKUList)
            {
                if (sku.IsIncluded)
                {
                    skuIDs.Add(sku.SKUID);
                }
            }

            var dto = new SKUEmailDTO{Guid = Settings.Default.SessionGuid, Email = email, DistributorID = Settings.Default.DistributorID, SKUIDs = skuIDs};

            var validationMessages = dto.Validate();

            if (validationMessages.Count > 0)
            {
                UIHelper.ShowAlert(validationMessages);
                return;
            }

            // The status text and the saved email are updated only after this call returns.
            ServiceManager.SendSKUEmailRequest(dto);

            EmailSKUListResponse.Text = "Your request has been sent!";
            Settings.Default.Email = email;
            Settings.Default.Save();

        }
    }
}
