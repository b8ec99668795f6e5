/*
 * Exercises ServiceManager's calls to the replacement service: the start-up catalogue update,
 * sending each saved list, sample and rep-visit requests, and search and product-view logging.
 * Each test gets a session Guid first and passes it on in the request DTOs. It then checks the
 * app's return value and local tables against the lines the fixture's server records as each
 * path's outcome. The class fixture's server, and so its recorded lines, is shared by every test
 * in the class. The catalogue files are shared with the other "Catalogue" tests, which xUnit runs
 * one at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.DTOs;
using Xunit;

namespace Valtara.ElsaVia.Tests
{
    /// <summary>
    /// ServiceManager as splash.xaml.cs and the pages call it, against the service replacement.
    /// </summary>
    [Collection("Catalogue")]
    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture service;

        public ServiceTests(ServiceFixture service)
        {
            this.service = service;
            // xUnit builds a new instance for each test, so every test starts with all four
            // user-list tables empty.
            new[] { "MyEmailSKUs", "MyBurLabelFormSKUs", "MyBurOrderFormSKUs", "MySampleRequestProducts" }.ToList().ForEach(DataManager.ClearTable);
        }

        /// <summary>
        /// A session Guid from the service, without changing the catalogue.
        /// </summary>
        private static string SessionGuid()
        {
            return ServiceManager.ProcessCloudDataUpdates(ApplicationIDs.WPF, 3, 99).Response.Guid;
        }

        private bool Reached(string path, string outcome)
        {
            // Matches by prefix, so "accepted" also matches a longer line, and a line recorded by
            // an earlier test in this class counts too.
            return service.Server.Recorded.Any(line => line.StartsWith(path + " " + outcome));
        }

        private static SKUEmailDTO ListRequest(string guid, string email)
        {
            // SKU 1001 is the item each list test adds with ListManager.AddTypeSKU.
            return new SKUEmailDTO { Guid = guid, DistributorID = 1, Email = email, SKUIDs = new List<int> { 1001 } };
        }

        private static SampleRequestDTO SampleRequest(string guid, string email)
        {
            var request = new SampleRequestDTO { Guid = guid, ContactName = "Pat Lee", Email = email, Phone = "555-0100", State = "Ohio" };
            request.ProductIDs.Add(101);
            return request;
        }

        [Fact]
        public void StartUpUpdateStoresTheNewerCatalogueAndItsImages()
        {
            // The image is deleted first, so its presence afterwards shows the update fetched it;
            // File.Delete does not throw when the file is absent.
            var newImage = Path.Combine(ServiceManager.GetResourceImagesPath(), "product_104.png");
            File.Delete(newImage);
            try
            {
                // A second connection takes SQLite's write lock with BEGIN IMMEDIATE, so the
                // update's write fails and its failure path can be checked.
                using (var locked = new FenreRoDatabase(FenreRoDatabase.DatabaseFilePath))
                {
                    locked.Execute("BEGIN IMMEDIATE");
                    var unsaved = ServiceManager.ProcessCloudDataUpdates(ApplicationIDs.WPF, 3, DataManager.GetCurrentDataVersionID());
                    // The lock is released before the next update, which must be able to write.
                    locked.Execute("ROLLBACK");
                    Assert.True(unsaved.ThrewException);
                    Assert.NotEqual("Updates have been processed.", unsaved.Response.Message);
                    Assert.True(unsaved.Response.ConfirmRequired);
                }

                // From the seed's version 1 the service supplies version 2, which adds distributor
                // 3's name, product 104 and its image.
                var update = ServiceManager.ProcessCloudDataUpdates(ApplicationIDs.WPF, 3, DataManager.GetCurrentDataVersionID());

                Assert.False(update.ThrewException);
                Assert.Equal("Updates have been processed.", update.Response.Message);
                Assert.Equal(2, update.Response.NewDataVersionID);
                Assert.False(string.IsNullOrEmpty(update.Response.Guid));
                Assert.Equal(2, DataManager.GetCurrentDataVersionID());
                Assert.Equal("Lakeside Dental Supply", DataManager.GetDistributor(3).Name);
                Assert.Equal("product_104.png", DataManager.GetProduct(104).LargeImageName);
                Assert.True(File.Exists(newImage));

                // The stored version is now 2, so the same call has nothing to apply and needs no
                // confirmation.
                var again = ServiceManager.ProcessCloudDataUpdates(ApplicationIDs.WPF, 3, DataManager.GetCurrentDataVersionID());
                Assert.Equal("Your application is up to date and requires no updates", again.Response.Message);
                Assert.False(again.Response.ConfirmRequired);

                // 99 is no defined ApplicationIDs member, so authentication fails and no session
                // Guid comes back.
                var unknown = ServiceManager.ProcessCloudDataUpdates((ApplicationIDs)99, 3, 2);
                Assert.StartsWith("The application could not be remotely authenticated", unknown.Response.Message);
                Assert.True(unknown.Response.ConfirmRequired);
                Assert.Null(unknown.Response.Guid);
            }
            finally
            {
                // Runs even when an assertion fails, putting back the version 1 seed that the
                // other catalogue tests expect.
                CatalogueFixture.LoadSeed();
            }
        }

        [Fact]
        public void SendingEachListReachesTheServiceAndClearsIt()
        {
            var guid = SessionGuid();
            ListManager.AddTypeSKU(1001, MyListTypes.EmailMyItemList);
            ListManager.AddTypeSKU(1001, MyListTypes.MyBurLabels);
            ListManager.AddTypeSKU(1001, MyListTypes.MyBurOrderForm);

            // Each list has its own send method; SendTypeRequest picks its path from the list
            // type.
            Assert.True(ServiceManager.SendSKUEmailRequest(ListRequest(guid, "office@clinic.com")));
            Assert.True(ServiceManager.SendTypeRequest(MyListTypes.MyBurLabels, ListRequest(guid, "office@clinic.com")));
            Assert.True(ServiceManager.SendBurOrderFormRequest(ListRequest(guid, "office@clinic.com")));

            Assert.True(Reached("/Data/ProcessSKUEmailList", "accepted"));
            Assert.True(Reached("/Data/ProcessBurLabelFormRequest", "accepted"));
            Assert.True(Reached("/Data/ProcessBurOrderFormRequest", "accepted"));
            // A send the service accepts empties the local list it came from.
            Assert.Empty(DataManager.GetEmailSKUs());
            Assert.Empty(DataManager.GetBurLabelSKUs());
            Assert.Empty(DataManager.GetBurOrderSKUs());
            // An undefined list type has no path, so the call returns false.
            Assert.False(ServiceManager.SendTypeRequest((MyListTypes)99, ListRequest(guid, "office@clinic.com")));
        }

        [Fact]
        public void ARefusedListKeepsItsItems()
        {
            var guid = SessionGuid();
            ListManager.AddTypeSKU(1001, MyListTypes.MyBurOrderForm);

            // An empty email is refused by the service, and a made-up Guid fails as well; neither
            // clears the list.
            Assert.False(ServiceManager.SendTypeRequest(MyListTypes.MyBurOrderForm, ListRequest(guid, "")));
            Assert.False(ServiceManager.SendBurOrderFormRequest(ListRequest("not-a-session", "office@clinic.com")));

            Assert.True(Reached("/Data/ProcessBurOrderFormRequest", "refused (Please enter a valid email address)"));
            // The one item added above is still there after both failures.
            Assert.Single(DataManager.GetBurOrderSKUs());
        }

        [Fact]
        public void SampleRequestIsSentAndClearsTheListOrRefusedAndKeepsIt()
        {
            var guid = SessionGuid();
            ListManager.AddMySampleRequestProduct(101);

            // The refused request leaves the sample list as it was; only the accepted one below
            // clears it.
            Assert.False(ServiceManager.SendSampleRequest(SampleRequest(guid, "")));
            Assert.Single(ListManager.GetMySampleRequestProducts());

            Assert.True(ServiceManager.SendSampleRequest(SampleRequest(guid, "pat@clinic.com")));
            Assert.True(Reached("/Data/ProcessSampleRequest", "accepted"));
            Assert.Empty(ListManager.GetMySampleRequestProducts());
        }

        [Fact]
        public void RepVisitRequestIsSentOrRefused()
        {
            var guid = SessionGuid();
            var request = new RepVisitRequestDTO { Guid = guid, ContactName = "Pat Lee", Email = "pat@clinic.com", Phone = "555-0100", Profession = "Dentist" };

            Assert.True(ServiceManager.SendRepVisitRequest(request));
            Assert.True(Reached("/Data/ProcessRepVisitRequest", "accepted"));

            // The same request is sent again with one required field emptied, so the refusal is
            // down to the phone alone.
            request.Phone = "";
            Assert.False(ServiceManager.SendRepVisitRequest(request));
            Assert.True(Reached("/Data/ProcessRepVisitRequest", "refused (Please enter a phone number)"));
        }

        [Fact]
        public void SearchesWithASessionAndProductViewsAreLogged()
        {
            var guid = SessionGuid();

            DataManager.SearchCompetitorSKUsForMatches(new CompetitorSKUSearchDTO { SKU1 = "OFFLINE-1" }, "");
            // Each SKU term is logged on its own: BD-2 finds a match, NOPE-2 does not.
            DataManager.SearchCompetitorSKUsForMatches(new CompetitorSKUSearchDTO { SKU1 = "BD-2", SKU2 = "NOPE-2" }, guid);
            ServiceManager.LogProductView(new ProductViewDTO { Guid = guid, ProductID = 101 });

            Assert.True(Reached("/Data/LogSearchResult", "recorded Guid=" + guid + "&Term=BD-2&ReturnedAResult=True"));
            Assert.True(Reached("/Data/LogSearchResult", "recorded Guid=" + guid + "&Term=NOPE-2&ReturnedAResult=False"));
            Assert.DoesNotContain(service.Server.Recorded, line => line.Contains("OFFLINE-1"));
            Assert.Contains(service.Server.Recorded, line => line.StartsWith("/Data/LogProductView recorded") && line.Contains("ProductID=101") && line.Contains(guid));
        }
    }
}
