/*
 * Lists a "No distributor preference" choice plus one radio option per distributor from
 * DataManager, checks the option matching the saved DistributorID, and saves a newly checked
 * option's ID and text to the settings at once. DisplayDistributors must run before the
 * constructor's check loop, because it fills distributorOptions. The Done button only navigates to
 * MainMenu, since saving has already happened on each check.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Windows.Extensions;
using Valtara.ElsaVia.Windows.Helpers;
using Valtara.ElsaVia.Windows.Properties;
using Valtara.ElsaVia.Shared.Shared.Managers;

namespace Valtara.ElsaVia.Windows.Pages
{
    public partial class ChooseDistributor : Page
    {
        /// <summary>
        /// Slot 0 is the no-preference entry with DataID 0, and slot i holds distributor i-1 from
        /// DataManager.
        /// </summary>
        public DataRadioButton[] distributorOptions;
            
        public ChooseDistributor()
        {
            InitializeComponent();

            DisplayDistributors();

            foreach (var distributorOption in distributorOptions)
            {
                // Setting IsChecked to true raises Checked, so OptionSelected runs here and saves
                // the same ID and name again. A saved ID of 0 selects the no-preference entry.
                distributorOption.IsChecked = (distributorOption.DataID == Settings.Default.DistributorID);

            }
        }

        private void DisplayDistributors()
        {
           var distributors = DataManager.GetDistributors();

           // There is one extra slot for the no-preference entry: with 3 distributors the array
           // has 4 entries, indexes 0 to 3.
           distributorOptions = new DataRadioButton[distributors.Count()+1];

           SetRow("No distributor preference", 0, 0);

           for (int i = 1; i <= distributors.Count(); i++ )
           {
               SetRow(distributors[i - 1].Name, distributors[i - 1].DistributorID, i);
           }
        }

        private void SetRow(string name, int id, int i)
        {
            distributorOptions[i] = new DataRadioButton();

            distributorOptions[i].DataID = id;
            distributorOptions[i].Content = name;
            distributorOptions[i].Checked += new RoutedEventHandler(OptionSelected);
            
            Grid.SetRow(distributorOptions[i], i);
            Grid.SetColumn(distributorOptions[0], 0);
            
            DistributorListStackPanel.Children.Add(distributorOptions[i]);
        }

        public void OptionSelected(object sender, RoutedEventArgs e)
        {
            var answer = (DataRadioButton)e.Source;

            Settings.Default.DistributorID = answer.DataID;
            // The saved name is the displayed text, so for ID 0 it is "No distributor preference".
            Settings.Default.DistributorName = answer.Content.ToString();
            Settings.Default.Save();
        }

        private void DistributorSetDoneButton_Click(object sender, RoutedEventArgs e)
        {
            Utility.Navigate(new MainMenu());
        }
    }
}
