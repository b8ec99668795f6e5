using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Windows.Helpers;

namespace Valtara.ElsaVia.Windows.Pages
{
    /// <summary>
    /// Interaction logic for MatchSearchResultsDetails.xaml
    /// </summary>
    public partial class MatchSearchResultsDetails : Page
    {
        CompetitorProductWithMatchesViewModel model;
        public MatchSearchResultsDetails(CompetitorProductWithMatchesViewModel m)
        {
            // Stored before InitializeComponent so the model is in place before the page is filled
            // in.
            this.model = m;
            InitializeComponent();
            // Must come after InitializeComponent, because it writes to the named text blocks and
            // wrap panel.
            PopulateValtaraMatches();
        }

        /// <summary>
        /// Construct match buttons with Valtara product details
        /// </summary>
        private void PopulateValtaraMatches()
        {
            this.MatchNumberBlock.Text = this.model.MatchNumber.ToString();
            this.ItemNumberBlock.Text = this.model.CompetitorSKUNumber;
            this.ProductDescriptionBlock.Text = this.model.CompetitorProduct.Description;

            int matchCount = this.model.ValtaraProductIDMatches.Count();

            // One button per in-house match, each given its index into ValtaraProductIDMatches;
            // with no matches the panel stays empty.
            for (int i = 0; i < matchCount; i++)
            {
                Extensions.ValtaraMatchButton matchButton = new Extensions.ValtaraMatchButton(this.model, i);
                matchButton.RenderContent(this.OptionsWrapPanel);
            }
        }
    }
}
