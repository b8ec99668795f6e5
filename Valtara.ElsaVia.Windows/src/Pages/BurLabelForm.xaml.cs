/*
 * Lists the bur label SKUs as checkboxes, all ticked at first, and emails the ticked ones on
 * request. currentSKUList is the shared state. DisplayCurrentSKUs loads it, SetRow marks each item
 * included, the checkbox handler flips that flag, and the send handler gathers the included IDs
 * into a SKUEmailDTO. After a send that passes validation, the typed address is saved to the
 * settings, and the constructor fills it back in the next time.
 */
using System.Collections.Generic;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Windows.Extensions;
using Valtara.ElsaVia.Windows.Helpers;
using System.Linq;
using Valtara.ElsaVia.Windows.Properties;
using System.Windows.Controls;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for BurLabelForm.xaml
    /// </summary>
    public partial class BurLabelForm : Page
    {
        /// <summary>
        /// Loaded by DisplayCurrentSKUs. The checkbox and send handlers look items up here, so it
        /// must be loaded before either runs.
        /// </summary>
        List<BurLabelSKUViewModel> currentSKUList;
        public BurLabelForm()
        {
            InitializeComponent();
            // The email field is pre-filled only when a saved address exists.
            if (Settings.Default.Email != "")
            {
                EmailAddressConfirm.Text = Settings.Default.Email;
            }
            DisplayCurrentSKUs();
        }

        public void DisplayCurrentSKUs()
        {
            currentSKUList = DataManager.GetBurLabelSKUs();
            // The placeholder label is added and the loop still runs, which adds nothing for an
            // empty list. The panel is not cleared first, so each call adds its rows after
            // whatever is already there.
            if (currentSKUList.Count() < 1)
            {
                Label emptySKUListLabel = new Label();
                emptySKUListLabel.Content = "You currently have no SKUs in your bur label list.";
                BurLabelSKUListPanel.Children.Add(emptySKUListLabel);
            }
            foreach (var sku in currentSKUList)
            {
                SetRow(sku);
            }
        }

        private void SetRow(BurLabelSKUViewModel sku)
        {
            var skuCheckBox = new DataCheckBox();
            skuCheckBox.Content = sku.SKU;
            skuCheckBox.DataID = sku.SKUID;
            // The box and IsIncluded both start at true. IsChecked is set before the handlers are
            // attached, so this setup raises no toggle.
            skuCheckBox.IsChecked = true;
            sku.IsIncluded = true;
            skuCheckBox.Unchecked += new System.Windows.RoutedEventHandler(CheckBox_Event);
            skuCheckBox.Checked += new System.Windows.RoutedEventHandler(CheckBox_Event);
            BurLabelSKUListPanel.Children.Add(skuCheckBox);
        }


        /// <summary>
        /// Flips IsIncluded instead of reading IsChecked, so the flag stays in step only because
        /// each Checked or Unchecked event is one change of state. The item is matched by DataID,
        /// and First throws if currentSKUList has no item with that ID.
        /// </summary>
        public void CheckBox_Event(object sender, System.Windows.RoutedEventArgs e)
        {
            DataCheckBox b = (DataCheckBox)e.Source;
            var thisSKU = currentSKUList.Where(a => a.SKUID == b.DataID).First();
            if (thisSKU.IsIncluded)
            {
                thisSKU.IsIncluded = false;
            }
            else
            {
                thisSKU.IsIncluded = true;
            }
        }

        private void BurLabelSKUSendButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string emailAddress = EmailAddressConfirm.Text;

            // Without a connection nothing is built or sent, and the typed address is not saved.
            if (!Settings.Default.HasConnection)
            {
                Utility.NoConnectionMessage();
                return;
            }

            List<int> SKUIdList = new List<int>();
            // Only items still flagged as included are sent. If every box is unticked, the list is
            // empty and is passed to Validate as it is.
            foreach (var item in currentSKUList)
            {
                if (item.IsIncluded)
                {
                    SKUIdList.Add(item.SKUID);
                }
            }

            SKUEmailDTO sendEmail = new SKUEmailDTO()
            {
                Guid = Settings.Default.SessionGuid,
                Email = emailAddress,
                DistributorID = Settings.Default.DistributorID,
                SKUIDs = SKUIdList
            };

            // Any messages from Validate are shown together and the method returns before sending,
            // so the address is saved only after validation passes.
            List<string> val = sendEmail.Validate();
            if (val.Count > 0)
            {
                UIHelper.ShowAlert(val);
                return;
            }

            // The confirmation text and the saved address follow the send call directly in this
            // method.
            ServiceManager.SendBurLabelFormRequest(sendEmail);
            BurLabelSendResponseTextBlock.Text = "Your request has been sent!";
            Settings.Default.Email = emailAddress;
            Settings.Default.Save();
        }
    }
}
