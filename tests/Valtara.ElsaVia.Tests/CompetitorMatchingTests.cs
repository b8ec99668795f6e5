/*
 * Runs the competitor number search against the seed catalogue and checks how each number is
 * classed as exact, close, substitute, no match or not found, with the stars, colour and
 * description each class carries. Every test goes through
 * DataManager.SearchCompetitorSKUsForMatches, and the Catalogue collection keeps these tests from
 * running alongside others that rewrite the shared database.
 */
using System.Linq;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Xunit;

namespace Valtara.ElsaVia.Tests
{
    /// <summary>
    /// Jobs 6, 7 and 9: the competitor item search as SKUFinder and MultipleSKU call it, offline.
    /// </summary>
    [Collection("Catalogue")]
    public class CompetitorMatchingTests
    {
        /// <summary>
        /// Searches one number in the first slot and insists the search returns exactly one result.
        /// </summary>
        private static CompetitorProductWithMatchesViewModel Search(string number)
        {
            return Assert.Single(DataManager.SearchCompetitorSKUsForMatches(new CompetitorSKUSearchDTO { SKU1 = number }, ""));
        }

        #region Jobs
        [Fact]
        public void SingleSearchFindsTheExactMatch()
        {
            // The lookup ignores case and surrounding spaces, yet the result keeps the number
            // exactly as entered.
            var result = Search(" bd-2 ");

            Assert.Equal(1, result.MatchNumber);
            Assert.Equal(" bd-2 ", result.CompetitorSKUNumber);
            Assert.Equal("Birch Dental Tools", result.CompetitorProduct.ManufacturerName);
            Assert.Equal(MatchTypeIDs.Exact, result.MatchTypeID);
            Assert.Equal("Exact", result.MatchTypeName);
            Assert.Equal("1 match", result.MatchDescription);
            // An exact match shows four full stars and the green match colour.
            Assert.Equal(Enumerable.Repeat(FontAwesomeIcons.StarFull, 4), result.Stars);
            Assert.Equal(new[] { Colors.MatchGreen.R, Colors.MatchGreen.G, Colors.MatchGreen.B }, new[] { result.MatchColorR, result.MatchColorG, result.MatchColorB });
            var match = Assert.Single(result.ValtaraProductIDMatches);
            Assert.Equal(101, match.ProductID);
            Assert.Equal(1, match.MatchNumber);
            Assert.Equal("Carbide Standard", match.BrandTypeName);
            Assert.Equal("Friction Grip", match.ShankStyleName);
            Assert.Equal(6, match.NumberOfBlades);
        }

        [Fact]
        public void SeveralNumbersSkipBlanksAndAreNumberedInOrder()
        {
            // Slots two, three, five and ten are filled; the blank third slot yields no result,
            // while an unknown number still does.
            var results = DataManager.SearchCompetitorSKUsForMatches(new CompetitorSKUSearchDTO { SKU2 = "BD-4", SKU3 = " ", SKU5 = "CI-856", SKU10 = "NOPE-1" }, "");

            Assert.Equal(new[] { "BD-4", "CI-856", "NOPE-1" }, results.Select(r => r.CompetitorSKUNumber));
            // MatchNumber counts the results kept, so the fifth slot's number is 2, not 5.
            Assert.Equal(new[] { 1, 2, 3 }, results.Select(r => r.MatchNumber));
        }

        [Fact]
        public void ComparisonPageReadsTheMatchedProduct()
        {
            var match = Search("CI-856").ValtaraProductIDMatches[0];

            var product = DataManager.GetProduct(match.ProductID);

            Assert.Equal("Round End Taper", product.ShapeName);
            Assert.Equal(new[] { "VT-203-10", "VT-203-5" }, DataManager.GetManufacturerSKUs(product.ProductID).Select(s => s.Number));
            // An unknown product ID gives null rather than throwing.
            Assert.Null(DataManager.GetProduct(9999));
        }
        #endregion Jobs

        #region Branches
        [Fact]
        public void TheWorstCheckDecidesCloseOrSubstitute()
        {
            var close = Search("CI-856");
            Assert.Equal(MatchTypeIDs.Close, close.MatchTypeID);
            Assert.Equal("Medium", close.ValtaraProductIDMatches[0].GritTypeName);
            // A close match shows three full stars and the yellow colour.
            Assert.Equal(3, close.Stars.Count(s => s == FontAwesomeIcons.StarFull));
            Assert.Equal(Colors.MatchYellow.G, close.MatchColorG);

            var substitute = Search("CI-856-HP");
            Assert.Equal(MatchTypeIDs.Subsitute, substitute.MatchTypeID);
            Assert.Equal("Substitute", Assert.Single(substitute.ValtaraProductIDMatches).MatchTypeName);
            // A substitute shows two full and two empty stars and the orange colour.
            Assert.Equal(new[] { FontAwesomeIcons.StarFull, FontAwesomeIcons.StarFull, FontAwesomeIcons.StarEmpty, FontAwesomeIcons.StarEmpty }, substitute.Stars);
            Assert.Equal(Colors.MatchOrange.B, substitute.MatchColorB);
        }

        [Fact]
        public void AProductWithNoMatchingRowsIsNoMatch()
        {
            var result = Search("BD-330-12");

            Assert.NotNull(result.CompetitorProduct);
            // The competitor item is known but has no matching rows, so the list is empty rather
            // than null, which is what separates this case from not found.
            Assert.Empty(result.ValtaraProductIDMatches);
            Assert.Equal(MatchTypeIDs.NoMatch, result.MatchTypeID);
            Assert.Equal("No match found", result.MatchDescription);
            Assert.All(result.Stars, s => Assert.Equal(FontAwesomeIcons.StarEmpty, s));
            Assert.Equal(Colors.MatchGray.R, result.MatchColorR);
        }

        [Fact]
        public void AnUnknownOrTheMakersOwnNumberIsNotFound()
        {
            foreach (var number in new[] { "NOPE-1", "VT-101-5" })
            {
                var result = Search(number);

                // Both an unknown number and one of the maker's own numbers leave the product and
                // the match list null.
                Assert.Null(result.CompetitorProduct);
                Assert.Null(result.ValtaraProductIDMatches);
                Assert.Equal(MatchTypeIDs.NotFound, result.MatchTypeID);
                Assert.Equal("Item not found", result.MatchDescription);
                Assert.Equal(Colors.MatchGray.G, result.MatchColorG);
            }
        }

        [Fact]
        public void SeveralMatchesAreOrderedByMatchTypeThenBrandTypeOrder()
        {
            var result = Search("BD-4");

            // Products 104 and 102 share match type 1 and keep their brand type order; MatchNumber
            // is then renumbered 1 to 4 after sorting.
            Assert.Equal(new[] { 104, 102, 105, 106 }, result.ValtaraProductIDMatches.Select(m => m.ProductID));
            Assert.Equal(new[] { 1, 1, 2, 3 }, result.ValtaraProductIDMatches.Select(m => m.MatchTypeID));
            Assert.Equal(new[] { 1, 2, 3, 4 }, result.ValtaraProductIDMatches.Select(m => m.MatchNumber));
            // The result takes the best class among its matches, so types 2 and 3 further down do
            // not lower it.
            Assert.Equal(MatchTypeIDs.Exact, result.MatchTypeID);
            Assert.Equal("4 matches", result.MatchDescription);
        }
        #endregion Branches
    }
}
