/*
 * Page-level helpers that route users to a result page based on how many results there are, and
 * that move contact-form data between text boxes, a request DTO and saved user settings. The form
 * helpers find controls by the name pattern request + "_Input_" + field, so a page must define a
 * TextBox for every listed field under that pattern. GetRequestFields also needs a CheckBox named
 * request + "_Input_OptIn". Saved preferences cover eight fields; Comments and OptIn are only read
 * into the DTO.
 */
using Valtara.ElsaVia.Shared.Shared.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Controls;
using Valtara.ElsaVia.Windows.Pages;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Common.Models.DTOs;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using Valtara.ElsaVia.Windows.Properties;

namespace Valtara.ElsaVia.Windows.Helpers
{
    public class UIHelper
    {
        public static CheckBox AddCheckbox(string content, int entityID, WrapPanel panel)
        {
            CheckBox p = new CheckBox();
            p.Content = content;
            // For example, ID 42 gives the name SKU_42.
            p.Name = "SKU_" + entityID;
            p.IsChecked = true;
            p.Width = 120;
            p.Height = 40;
            panel.Children.Add(p);

            return p;
        }

        public static void BrandGroupingPageSelection(int brandGroupingID)
        {
            List<BrandTypeViewModel> brandTypes = DataManager.GetBrandTypes(brandGroupingID);

            if (brandTypes.Count() == 1) //only one type available, redirect right to it
            {
                Utility.Navigate(new BrandTypeShapes(brandTypes[0], null));
            }
            else if (brandTypes.Count() > 1)
            {
                Utility.Navigate(new BrandTypesSelection(brandTypes));
            }
            else
            {
                // With no types for the grouping, the user only sees a message and stays on the
                // current page.
                MessageBox.Show("Invalid brand grouping type called: " + brandGroupingID);
            }
        }

        public static void MatchSearchResultSelection(List<CompetitorProductWithMatchesViewModel> matches)
        {
            // This skips the list only for a single result with at least one match: one match
            // opens the comparison at index 0, and several open that result's details. Zero
            // results, several results, or one result with null or empty matches all show the full
            // list.
            if (matches.Count() == 1 && matches[0].ValtaraProductIDMatches != null && matches[0].ValtaraProductIDMatches.Count() != 0)
            {
                if (matches[0].ValtaraProductIDMatches.Count() == 1)
                {
                    Utility.Navigate(new ProductComparison(matches[0], 0));
                }
                else
                {
                    Utility.Navigate(new MatchSearchResultsDetails(matches[0]));
                }
            }
            else
            {
                Utility.Navigate(new MatchSearchResults(matches));
            }
        }

        public static void ShowAlert(List<string> errors)
        {
            MessageBox.Show(string.Join("\n", errors));
        }

        public static BaseRequestDTO GetRequestFields(string request, Page page)
        {
            //Get list of required fields
            List<string> fieldNames = new List<string>();
            fieldNames.Add("Email");
            fieldNames.Add("PracticeName");
            fieldNames.Add("ContactName");
            fieldNames.Add("Address");
            fieldNames.Add("City");
            fieldNames.Add("State");
            fieldNames.Add("PostalCode");
            fieldNames.Add("Phone");
            fieldNames.Add("Comments");

            BaseRequestDTO form = new BaseRequestDTO();
            //Loop through and apply text boxes
            foreach (string field in fieldNames)
            {
                // For example, request "Sample" and field "City" read the box named
                // Sample_Input_City. If the box is missing, FindName returns null and .Text
                // throws.
                string fieldData = ((TextBox)page.FindName(request + "_Input_" + field)).Text;
                // Reflection sets the DTO property with the same name as the field, so each listed
                // name must match a string-settable property on BaseRequestDTO.
                typeof(BaseRequestDTO).GetProperty(field).SetValue(form, fieldData); //set in DTO
            }

            //Handle checkbox
            CheckBox c = (CheckBox)page.FindName(request + "_Input_OptIn");
            // IsChecked is a nullable bool, so OptIn receives true, false or null.
            typeof(BaseRequestDTO).GetProperty("OptIn").SetValue(form, c.IsChecked); //set in DTO

            return form;
        }

        public static void SaveRequestPreferences(string request, Page page)
        {
            //Get list of user preference fields
            List<string> fieldNames = new List<string>();
            fieldNames.Add("Email");
            fieldNames.Add("PracticeName");
            fieldNames.Add("ContactName");
            fieldNames.Add("Address");
            fieldNames.Add("City");
            fieldNames.Add("State");
            fieldNames.Add("PostalCode");
            fieldNames.Add("Phone");

            //Loop through and apply to settings object
            foreach (string field in fieldNames)
            {
                string fieldData = ((TextBox)page.FindName(request + "_Input_" + field)).Text;
                // A blank box keeps the previously saved value instead of erasing it.
                if (fieldData != null && fieldData != "") //dont save a blank
                {
                    Settings.Default[field] = fieldData;
                }
            }

            // Saved once, after all fields are copied, so the values persist to later runs.
            Settings.Default.Save();
        }

        public static void SetRequestPreferences(string request, Page page)
        {
            //Get list of user preference fields
            List<string> fieldNames = new List<string>();
            fieldNames.Add("Email");
            fieldNames.Add("PracticeName");
            fieldNames.Add("ContactName");
            fieldNames.Add("Address");
            fieldNames.Add("City");
            fieldNames.Add("State");
            fieldNames.Add("PostalCode");
            fieldNames.Add("Phone");

            //Loop through and fill text boxes from settings object
            foreach (string field in fieldNames)
            {
                TextBox control = (TextBox)page.FindName(request + "_Input_" + field);
                // Reads the saved setting of the same name; a blank setting leaves whatever the
                // box already holds.
                string value = Settings.Default[field].ToString();
                if (value != null && value != "") //dont apply a blank
                {
                    control.Text = value;
                }
            }
        }

        public static bool VerifyFields(string request, Page page)
        {
            //Get list of required fields
            List<string> fieldNames = new List<string>();
            fieldNames.Add("Email");
            fieldNames.Add("PracticeName");
            fieldNames.Add("ContactName");
            fieldNames.Add("Phone");

            EmailAddressAttribute emailValidator = new EmailAddressAttribute();
            //Loop through and check each field
            foreach (string field in fieldNames)
            {
                TextBox control = (TextBox)page.FindName(request + "_Input_" + field);
                // Whitespace-only input counts as empty. Fields are checked in list order, and
                // only the first failure is reported before returning false.
                if (control.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter data into field: " + field);
                    return false;
                }
                else if (field == "Email")
                {
                    // The email format check runs only once the Email box is non-blank.
                    if (!emailValidator.IsValid(control.Text))
                    {
                        MessageBox.Show("That email address is not valid");
                        return false;
                    }
                }
            }

            return true;
        }


    }
}
