/*
 * Checks the catalogue reads behind each page and the personal lists kept in ListManager, all
 * against the seed catalogue that CatalogueFixture loads. xUnit builds a new instance for each
 * test, so the constructor empties the four personal list tables first and every test starts from
 * empty lists. The rule tests that rewrite a table or the data version put the seed values back in
 * finally blocks, since the collection shares one database and other tests here expect the seed
 * values. Shape and product lists whose order is not part of the call's contract are sorted in the
 * test before comparing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Data.Entities;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Xunit;

namespace Valtara.ElsaVia.Tests
{
    /// <summary>
    /// The pages' calls into DataManager and ListManager on the seed catalogue.
    /// </summary>
    [Collection("Catalogue")]
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            // Runs before every test, so items added by one test never show up in another.
            new[] { "MyEmailSKUs", "MyBurLabelFormSKUs", "MyBurOrderFormSKUs", "MySampleRequestProducts" }.ToList().ForEach(DataManager.ClearTable);
        }

        #region Jobs
        [Fact]
        public void BrowseByBrandGrouping()
        {
            var brandTypes = DataManager.GetBrandTypes((int)BrandGroupingEnum.Carbide_Rotary_Instruments);
            Assert.Equal(new[] { "Carbide Standard", "Carbide Surgical" }, brandTypes.Select(t => t.Name));
            // ShapeCount is per brand type: two shapes under the first, one under the second.
            Assert.Equal(new[] { 2, 1 }, brandTypes.Select(t => t.ShapeCount));
            Assert.Single(DataManager.GetBrandTypes((int)BrandGroupingEnum.ONCE_Diamonds));
            Assert.Equal("Carbide Surgical", DataManager.GetBrandType(2).Name);

            var shapes = DataManager.GetValtaraBrandTypeShapes(1);
            Assert.Equal(new[] { "Pear", "Round" }, shapes.Select(s => s.Name));
            Assert.Equal(new[] { 1, 4 }, shapes.Select(s => s.ProductCount));
            // Shapes come back sorted by name, so Round is at index 1.
            Assert.Equal("shape_round.png", shapes[1].FileName);

            var products = DataManager.GetValtaraBrandTypeShapeProducts(1, 1);
            Assert.Equal(101, products[0].ProductID);
            // Only the first product's position is relied on; the remaining three are sorted here
            // before comparing.
            Assert.Equal(new[] { 104, 105, 106 }, products.Skip(1).Select(p => p.ProductID).OrderBy(id => id));
            Assert.Equal("Carbide Rotary Instruments", products[0].BrandGroupingName);
        }

        [Fact]
        public void VisualSearchByProductType()
        {
            Assert.Equal("Diamond", DataManager.GetProductType((int)ProductTypeIDs.Diamond).Name);

            var shapes = DataManager.GetValtaraProductTypeShapes((int)ProductTypeIDs.Diamond);
            // Shapes are in alphabetical order.
            Assert.Equal(new[] { "Flat End Cylinder", "Inverted Cone", "Round", "Round End Taper" }, shapes.Select(s => s.Name));
            Assert.Equal(2, shapes[0].ProductCount);
            // A shape with no image has a null FileName, not an empty string.
            Assert.Null(shapes[3].FileName);

            Assert.Equal(new[] { 201, 202 }, DataManager.GetValtaraProductTypeShapeProducts(2, 4).Select(p => p.ProductID));
        }

        [Fact]
        public void FindByItemNumber()
        {
            // The item number is matched ignoring case and surrounding spaces.
            var product = DataManager.GetValtaraSKUNumberProduct(" vt-201-5 ");

            Assert.Equal(201, product.ProductID);
            Assert.Equal("Valtara", product.ManufacturerName);
            Assert.Equal("Diamond Standard", product.BrandTypeName);
            Assert.Equal("Flat End Cylinder", product.ShapeName);
            Assert.Equal("Friction Grip", product.ShankStyleName);
            Assert.Equal("Medium", product.GritTypeName);
            Assert.Equal("Diamond", product.ProductTypeName);
            Assert.Equal("product_201.png", product.LargeImageName);
            Assert.Null(product.SmallImageName);
            // A competitor's number finds nothing here, since this lookup covers only the maker's
            // own numbers.
            Assert.Null(DataManager.GetValtaraSKUNumberProduct("BD-2"));
            Assert.Null(DataManager.GetValtaraSKUNumberProduct("NO-SUCH-ITEM"));
        }

        [Fact]
        public void FindByShapeNumber()
        {
            Assert.Equal(new[] { 102, 104, 105, 106 }, DataManager.GetValtaraShapeNumberProducts(" 4 ").Select(p => p.ProductID).OrderBy(id => id));
            // An unknown shape number gives an empty list, not null.
            Assert.Empty(DataManager.GetValtaraShapeNumberProducts("999"));
        }

        [Fact]
        public void ProductPageShowsTheMakersOrTheDistributorsItemNumbers()
        {
            Assert.Equal(new[] { "VT-101-10", "VT-101-5" }, DataManager.GetManufacturerSKUs(101).Select(s => s.Number));
            Assert.Equal("10 Pack", DataManager.GetManufacturerSKUs(101)[0].PackageName);

            var harbor = DataManager.GetDistributorSKUs(1, 101);
            Assert.Equal("HS-40101", Assert.Single(harbor).Number);
            Assert.Equal("SD-88101", Assert.Single(DataManager.GetDistributorSKUs(2, 101)).Number);
            // A distributor item with no package gives an empty string for PackageName, not null.
            Assert.Equal("", Assert.Single(DataManager.GetDistributorSKUs(1, 104)).PackageName);
        }

        [Fact]
        public void RequestAndRemoveASample()
        {
            Assert.Null(ListManager.GetMySampleRequestProduct(101));

            ListManager.AddMySampleRequestProduct(101);
            // The second add of the same product is ignored, so only one row exists afterwards.
            ListManager.AddMySampleRequestProduct(101);

            var sample = Assert.Single(ListManager.GetMySampleRequestProducts());
            Assert.Equal("Round carbide FG 2", sample.Description);
            // Deletion goes by the list row's own ID, which is fetched through the product ID
            // first.
            ListManager.DeleteSampleRequestProduct(ListManager.GetMySampleRequestProduct(101).MySampleRequestProductID);
            Assert.Null(ListManager.GetMySampleRequestProduct(101));
        }

        [Fact]
        public void AddAnItemToEachListOnce()
        {
            var skuID = DataManager.GetManufacturerSKUs(102)[0].SKUID;

            foreach (var listType in new[] { MyListTypes.EmailMyItemList, MyListTypes.MyBurLabels, MyListTypes.MyBurOrderForm })
            {
                ListManager.AddTypeSKU(skuID, listType);
                // Adding the same SKU twice leaves one row in each of the three lists.
                ListManager.AddTypeSKU(skuID, listType);
            }

            Assert.Equal("VT-102-10", Assert.Single(DataManager.GetEmailSKUs()).SKU);
            Assert.Equal(skuID, Assert.Single(DataManager.GetBurLabelSKUs()).SKUID);
            Assert.Equal(skuID, Assert.Single(DataManager.GetBurOrderSKUs()).SKUID);
        }

        [Fact]
        public void ChooseDistributor()
        {
            Assert.Equal(new[] { "Harbor Supply", "Summit Dental Distribution" }, DataManager.GetDistributors().Select(d => d.Name));

            DataManager.GetDistributorsWithNoneSelected();
            // Called twice so that a "none" entry piling up across calls would show as a count of
            // four.
            var distributors = DataManager.GetDistributorsWithNoneSelected();

            Assert.Equal(3, distributors.Count);
            // The added entry has ID 0 and is placed ahead of the real distributors.
            Assert.Equal(0, distributors[0].DistributorID);
            Assert.Equal("No distributor preference", distributors[0].Name);
        }

        [Fact]
        public void PromotionsAreTheMakersAndTheChosenDistributorsCurrentOnes()
        {
            // Promotion 2 is offered only with distributor 1, while 3 and 1 appear for any choice,
            // including none; promotion 4, read below, is in none of these lists.
            Assert.Equal(new[] { 3, 2, 1 }, DataManager.GetAvailableValtaraAndDistributorPromotions(1).Select(p => p.PromotionID));
            Assert.Equal(new[] { 3, 1 }, DataManager.GetAvailableValtaraAndDistributorPromotions(0).Select(p => p.PromotionID));
            Assert.Equal(new[] { 3, 1 }, DataManager.GetAvailableValtaraAndDistributorPromotions(2).Select(p => p.PromotionID));

            Assert.Equal(new[] { 3, 2, 1 }, DataManager.GetAvailableValtaraAndDistributorProductPromotions(101, 1).Select(p => p.PromotionID));
            // Product 102 lacks promotion 3, so the product-level list also filters by product.
            Assert.Equal(new[] { 2, 1 }, DataManager.GetAvailableValtaraAndDistributorProductPromotions(102, 1).Select(p => p.PromotionID));

            var promotion = DataManager.GetPromotion(1);
            Assert.Equal("WINTER10", promotion.Code);
            Assert.Equal("promotion_1.png", promotion.ImageName);
        }

        [Fact]
        public void EmailBurLabelAndBurOrderListsReadyToSend()
        {
            ListManager.AddTypeSKU(1001, MyListTypes.EmailMyItemList);
            ListManager.AddTypeSKU(1003, MyListTypes.EmailMyItemList);
            ListManager.AddTypeSKU(1005, MyListTypes.MyBurLabels);
            ListManager.AddTypeSKU(1007, MyListTypes.MyBurOrderForm);

            var dto = new SKUEmailDTO { DistributorID = 1, Email = "office@clinic.com", SKUIDs = DataManager.GetEmailSKUs().Select(s => s.SKUID).ToList() };

            // SKU IDs come back in the order they were added.
            Assert.Equal(new[] { 1001, 1003 }, dto.SKUIDs);
            Assert.Empty(dto.Validate());
            Assert.Equal("VT-103-5", Assert.Single(DataManager.GetBurLabelSKUs()).SKU);
            Assert.Equal("VT-104-5", Assert.Single(DataManager.GetBurOrderSKUs()).SKU);
        }

        [Fact]
        public void HelpShowsTheDataVersion()
        {
            // The seed catalogue carries data version 1.
            Assert.Equal(1, DataManager.GetCurrentDataVersionID());
        }

        [Fact]
        public void LibraryCallsNoPageMakes()
        {
            Assert.Equal("ONCE Diamonds", DataManager.GetBrandGrouping(3).Name);
            Assert.Equal("Summit Dental Distribution", DataManager.GetDistributor(2).Name);
            // This variant heads the list with a different placeholder entry from the one added by
            // GetDistributorsWithNoneSelected.
            Assert.Equal("Other / No Preferred Distributor", DataManager.GetDistributorsWithSelectDistributor()[0].Name);
            Assert.Equal("Spring Diamond Event", DataManager.GetPromotion(4).Name);
            Assert.Equal(6, DataManager.GetShape(1).ProductCount);
            Assert.Equal("shape_round.png", DataManager.GetShape(1).FileName);
            // An unknown shape ID gives null.
            Assert.Null(DataManager.GetShape(99));

            ListManager.AddTypeSKU(1001, MyListTypes.MyBurLabels);
            ListManager.AddTypeSKU(1004, MyListTypes.MyBurLabels);
            Assert.Equal(new[] { 1001, 1004 }, ListManager.GetTypeSKUList(MyListTypes.MyBurLabels));
            Assert.Equal(new[] { "VT-101-5", "VT-102-10" }, ListManager.GetTypeSKUs(MyListTypes.MyBurLabels).Select(s => s.Number));
            Assert.Empty(ListManager.GetTypeSKUList(MyListTypes.EmailMyItemList));
            // An undefined list type gives null, while an empty known list gives an empty list.
            Assert.Null(ListManager.GetTypeSKUs((MyListTypes)99));

            // The row is deleted by its bur label row ID, not by its SKU ID.
            ListManager.DeleteTypeSKU(DataManager.GetBurLabelSKUs()[0].MyBurLabelFormSKUID, MyListTypes.MyBurLabels);
            Assert.Equal(new[] { 1004 }, ListManager.GetTypeSKUList(MyListTypes.MyBurLabels));
        }
        #endregion Jobs

        #region Rules
        [Fact]
        public void SaveItemsUsingTempReplacesTheRowsOrKeepsTheOldOnesWhenARowFails()
        {
            try
            {
                // The whole table is replaced, so the seed distributors are gone and only this row
                // remains.
                FenreRoDatabase.SaveItemsUsingTemp(new List<Distributor> { new Distributor { DistributorID = 7, Name = "Only One", IsActive = true } });
                Assert.Equal(new[] { "Only One" }, DataManager.GetDistributors().Select(d => d.Name));

                var clash = new List<Distributor>
                {
                    new Distributor { DistributorID = 8, Name = "First", IsActive = true },
                    new Distributor { DistributorID = 8, Name = "Second", IsActive = true }
                };
                // Two rows with the same key make the save throw, and the table keeps the rows it
                // had before.
                Assert.ThrowsAny<Exception>(() => FenreRoDatabase.SaveItemsUsingTemp(clash));
                Assert.Equal(new[] { "Only One" }, DataManager.GetDistributors().Select(d => d.Name));

                // A null list leaves the table as it was.
                FenreRoDatabase.SaveItemsUsingTemp<Distributor>(null);
                Assert.Single(DataManager.GetDistributors());
            }
            finally
            {
                // Reloads the seed so later tests in the shared database see the original
                // distributors.
                CatalogueFixture.LoadSeed();
            }
        }

        [Fact]
        public void DataVersionBeforeAndAfterAnUpdate()
        {
            try
            {
                Assert.Equal(1, DataManager.GetCurrentDataVersionID());
                DataManager.UpdateCurrentDataVersionID(7);
                // Each update overwrites the last, so only the final value is read back.
                DataManager.UpdateCurrentDataVersionID(9);
                Assert.Equal(9, DataManager.GetCurrentDataVersionID());
            }
            finally
            {
                // Puts back version 1, which HelpShowsTheDataVersion expects from the shared
                // database.
                DataManager.UpdateCurrentDataVersionID(1);
            }
        }
        #endregion Rules
    }
}
