/*
 * Renders each competitor product that the caller passes in as a ProductMatchButton inside
 * OptionsWrapPanel, in list order. The list is stored in the constructor before PopulateMatches
 * reads it, so the page shows exactly the results it was created with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Windows.Extensions;
using System.ComponentModel;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Models.Views;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for MatchSearchResults.xaml
    /// </summary>
    public partial class MatchSearchResults : Page
    {
        private BackgroundWorker worker = new BackgroundWorker();
        private List<CompetitorProductWithMatchesViewModel> matches;

        public MatchSearchResults(List<CompetitorProductWithMatchesViewModel> matchList)
        {
            InitializeComponent();
            // The caller's list is kept by reference, so a null list makes Count() throw in
            // PopulateMatches.
            matches = matchList;
            PopulateMatches();
        }

        private void PopulateMatches()
        {
            // A single competitor product with null ValtaraProductIDMatches is still rendered as
            // one button, and then the method returns.
            if (matches.Count() == 1 && matches[0].ValtaraProductIDMatches == null)
            {
                var matchButton = new ProductMatchButton(matches[0]);
                matchButton.RenderContent(OptionsWrapPanel);
                return;
            }

            // An empty list adds nothing to the panel, and the page shows no buttons.
            foreach (var match in matches) {
                var matchButton = new ProductMatchButton(match);
                matchButton.RenderContent(OptionsWrapPanel);
            }
        }
    }
}
