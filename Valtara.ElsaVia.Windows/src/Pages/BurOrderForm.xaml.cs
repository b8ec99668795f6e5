/*
 * Lists the bur order form SKUs as checkboxes, all ticked at first, and emails the ticked ones on
 * request. DisplayCurrentSKUs loads currentSKUList and shows either a placeholder label or one row
 * per SKU. The checkbox handler toggles each item's IsIncluded flag, and the send handler turns
 * the included IDs into a SKUEmailDTO. The saved email address pre-fills the field and is
 * overwritten after each send that passes validation.
 */
using System.Collections.Generic;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Windows.Extensions;
using System.Linq;
using Valtara.ElsaVia.Windows.Properties;
using Valtara.ElsaVia.Windows.Helpers;
using System.Windows.Controls;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for BurOrderForm.xaml
    /// </summary>
    public partial class BurOrderForm : Page
    {
        /// <summary>
        /// Shared by the checkbox and send handlers, which find items here by SKUID.
        /// DisplayCurrentSKUs must fill it before either handler runs.
        /// </summary>
        List<BurOrderSKUViewModel> currentSKUList;
        public BurOrderForm()
        {
            InitializeComponent();
            // The email field is pre-filled only when a saved address exists.
            if (Settings.Default.Email != "")
            {
                BurOrderEmailConfirm.Text = Settings.Default.Email;
            }
            DisplayCurrentSKUs();
        }

        public void DisplayCurrentSKUs()
        {
            currentSKUList = DataManager.GetBurOrderSKUs();
            // An empty list shows only the placeholder label, and a non-empty list shows only the
            // rows, never both. The panel is not cleared, so a repeat call appends to what is
            // already there.
            if (currentSKUList.Count() < 1)
            {
                AddLabel();
            }
            else
            {
                foreach (var sku in currentSKUList)
                {
                    SetRow(sku);
                }
            }
        }

        private void SetRow(BurOrderSKUViewModel sku)
        {
            var skuCheckBox = new DataCheckBox();
            skuCheckBox.Content = sku.SKU;
            skuCheckBox.DataID = sku.SKUID;
            // The box and IsIncluded both start at true. The handlers are attached afterwards, so
            // setting IsChecked here does not flip the flag.
            skuCheckBox.IsChecked = true;
            sku.IsIncluded = true;
            skuCheckBox.Unchecked += new System.Windows.RoutedEventHandler(CheckBox_Event);
            skuCheckBox.Checked += new System.Windows.RoutedEventHandler(CheckBox_Event);
            BurOrderListWrapPanel.Children.Add(skuCheckBox);
        }

        /// <summary>
        /// Toggles the flag on every Checked or Unchecked event rather than copying IsChecked, so
        /// the two stay in step one event at a time. First throws if no loaded item has the box's
        /// DataID.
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

        /// <summary>
        /// Appends a label without clearing the panel first.
        /// </summary>
        public void AddLabel()
        {
            Label emptySKUListLabel = new Label();
            emptySKUListLabel.Content = "You currently have no SKUs in your bur order form list.";
            BurOrderListWrapPanel.Children.Add(emptySKUListLabel);
        }

        private void BurOrderSendButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string emailAddress = BurOrderEmailConfirm.Text;

            // Without a connection the method stops before building anything, and the address is
            // not saved.
            if (!Settings.Default.HasConnection)
            {
                Utility.NoConnectionMessage();
                return;
            }

            List<int> SKUIdList = new List<int>();
            // Collects only the IDs still flagged as included. With every box unticked, an empty
            // list goes to Validate.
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

            // All messages from Validate are shown together, and the method returns before sending
            // or saving.
            List<string> val = sendEmail.Validate();
            if (val.Count > 0)
            {
                UIHelper.ShowAlert(val);
                return;
            }

            // The confirmation text and saving the address follow the send call directly, and run
            // only after validation has passed.
            ServiceManager.SendBurOrderFormRequest(sendEmail);
            BurOrderResponseTextBlock.Text = "Your request has been sent!";
            Settings.Default.Email = emailAddress;
            Settings.Default.Save();
        }
    }
}
