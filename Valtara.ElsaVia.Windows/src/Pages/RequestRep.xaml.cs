/*
 * Collects a sales-rep visit request and sends it to the service. The constructor fills the
 * profession drop-down from the shared constants, selecting "Dentist" by default, then restores
 * the user's earlier entries for the "RepVisitRequest" fields. On submit the handler stops if
 * there is no connection or the fields fail verification, then saves the entries, builds the DTO
 * and sends it.
 */
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Common.Models.DTOs;

using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using System;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using VIG.Framework.Core.Extensions;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for RequestRep.xaml
    /// </summary>
    public partial class RequestRep : Page
    {
        public CheckBox[] currentSKUs;

        public RequestRep()
        {
            InitializeComponent();

            foreach (string profession in Constants.Professions)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = profession;
                if (profession == "Dentist")
                    item.IsSelected = true;
                RepVisitRequest_Input_Profession.Items.Add(item);
            }

            UIHelper.SetRequestPreferences("RepVisitRequest", this);
        }

        private void RepVisitRequestSubmitButton_Click(object sender, RoutedEventArgs e)
        {
            if (Settings.Default.HasConnection == false)
            {
                Utility.NoConnectionMessage();
                return;
            }

            // Entries are saved only after they pass verification, so rejected input is not
            // restored next time.
            if (UIHelper.VerifyFields("RepVisitRequest", this) == false)
                return;

            UIHelper.SaveRequestPreferences("RepVisitRequest", this);

            // The shared fields are mapped from the form by their "RepVisitRequest" prefix, while
            // the session GUID, details and profession are set on the DTO by hand.
            RepVisitRequestDTO request = UIHelper.GetRequestFields("RepVisitRequest", this).Map<RepVisitRequestDTO>();
            request.Guid = Settings.Default.SessionGuid;
            request.Details = RepVisitRequest_Input_Details.Text;
            request.Profession = RepVisitRequest_Input_Profession.Text;

            ServiceManager.SendRepVisitRequest(request);
            MessageBox.Show("Your request has been sent!");
        }

    }

}
