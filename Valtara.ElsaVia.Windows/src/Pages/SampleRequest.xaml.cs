/*
 * Lets the user send a sample request for the products in their sample request list. Each product
 * gets a checkbox that starts checked, and the product's IsIncluded flag mirrors it. On submit,
 * the IDs of included products are added to the request, which is validated before preferences are
 * saved and the request is sent.
 */
using Valtara.ElsaVia.Common.Models.DTOs;

using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using VIG.Framework.Core.Extensions;
using Valtara.ElsaVia.Windows.Extensions;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for SampleRequest.xaml
    /// </summary>
    public partial class SampleRequest : Page
    {
        /// <summary>
        /// Loaded by DisplayCurrentSKUs and read by both the checkbox handler and the submit
        /// handler, which look products up here by ProductID.
        /// </summary>
        private List<SampleRequestProductViewModel> currentSKUList;
        
        public SampleRequest()
        {
            InitializeComponent();
            UIHelper.SetRequestPreferences("SampleRequest", this);
            DisplayCurrentSKUs();
        }

        public void DisplayCurrentSKUs()
        {
            currentSKUList = DataManager.GetMySampleRequestProducts();
            // An empty list shows an explanatory label in place of checkboxes.
            if (currentSKUList.Count() < 1)
                AddLabel();
            foreach (SampleRequestProductViewModel product in currentSKUList)
            {
                SetRow(product);
            }
        }

        private void SetRow(SampleRequestProductViewModel product)
        {
            DataCheckBox cbox = new DataCheckBox();
            cbox.Content = product.Description;
            cbox.DataID = product.ProductID;
            cbox.IsChecked = true;
            // The box and the flag both start true, which the toggling handler depends on to stay
            // in step.
            product.IsIncluded = true;
            // Both events share one handler, since each change simply flips the flag.
            cbox.Unchecked += new RoutedEventHandler(CheckBox_Event);
            cbox.Checked += new RoutedEventHandler(CheckBox_Event);
            SampleRequestSKUListWrapPanel.Children.Add(cbox);
        }

        public void CheckBox_Event(Object sender, RoutedEventArgs e)
        {
            DataCheckBox cbox = (DataCheckBox)e.Source;
            
            // The product is found by the ID stored on the box; with duplicate IDs, First always
            // picks the earliest entry.
            SampleRequestProductViewModel product = currentSKUList.Where((a) => a.ProductID == cbox.DataID).First();
            // The flag is flipped rather than read from IsChecked, so each check or uncheck
            // reverses it once.
            if (product.IsIncluded)
            {
                product.IsIncluded = false;
            }
            else
            {
                product.IsIncluded = true;
            }
        }

        public void AddLabel()
        {
            Label lbl = new Label();
            lbl.Content = "You currently have no products in your sample request list.";
            SampleRequestSKUListWrapPanel.Children.Add(lbl);
        }

        private void SampleRequestSubmitButton_Click(object sender, RoutedEventArgs e)
        {
            if (Settings.Default.HasConnection == false)
            {
                Utility.NoConnectionMessage();
                return;
            }

            SampleRequestDTO request = UIHelper.GetRequestFields("SampleRequest", this).Map<SampleRequestDTO>();

            // add included skus
            foreach (SampleRequestProductViewModel product in currentSKUList)
            {
                if (product.IsIncluded)
                    request.ProductIDs.Add(product.ProductID);
            }

            // Validation runs after the product IDs are added, so it checks the request as it will
            // be sent.
            List<string> errormessages = request.Validate();

            if (errormessages.Count > 0)
            {
                UIHelper.ShowAlert(errormessages);
                return;
            }

            // Preferences are saved only once validation passes, and the session GUID is attached
            // right before sending.
            UIHelper.SaveRequestPreferences("SampleRequest", this);
            request.Guid = Settings.Default.SessionGuid;
            ServiceManager.SendSampleRequest(request);
            MessageBox.Show("Your request has been sent!");
        }
    }
}
