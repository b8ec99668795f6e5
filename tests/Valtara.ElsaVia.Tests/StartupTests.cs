/*
 * Runs the first start against a catalogue emptied first: it loads the seed data, requires a row
 * in each catalogue table except the user lists, then restores the seed images. A second test
 * loads the seed again and checks that each table holds one copy of each seed row.
 */
using System.IO;
using System.Linq;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Data.Entities;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Xunit;

namespace Valtara.ElsaVia.Tests
{
    /// <summary>
    /// Job 1: the first start as splash.xaml.cs runs it.
    /// </summary>
    [Collection("Catalogue")]
    public class StartupTests
    {
        [Fact]
        public void FirstStartLoadsTheSeedCatalogueAndItsImages()
        {
            using (var database = new FenreRoDatabase(FenreRoDatabase.DatabaseFilePath))
            {
                // Every entity mapped from Product's namespace counts as a catalogue table, so
                // clearing them all makes the app see a first start.
                var tables = database.TableMappings.Where(t => t.MappedType.Namespace == typeof(Product).Namespace).ToList();
                tables.ForEach(table => DataManager.ClearTable(table.TableName));
                Assert.False(ServiceManager.IsInitialDataLoaded());

                var result = ServiceManager.ProcessSeedXmlData();

                Assert.False(result.ThrewException);
                Assert.Equal(1, DataManager.GetCurrentDataVersionID());
                Assert.True(ServiceManager.IsInitialDataLoaded());
                // These lists are filled by the user, not the seed, so they stay empty.
                var userLists = new[] { "MyEmailSKUs", "MyBurLabelFormSKUs", "MyBurOrderFormSKUs", "MySampleRequestProducts" };
                Assert.All(tables.Where(t => !userLists.Contains(t.TableName)),
                    table => Assert.True(database.ExecuteScalar<int>("SELECT COUNT(*) FROM " + table.TableName) > 0, table.TableName));

                var imageNames = ServiceManager.GetSeedXmlData().ResourceFiles.Select(r => r.Name).ToList();
                // The seed images are deleted so that ProcessSeedImages must write each one again.
                imageNames.ForEach(name => File.Delete(Path.Combine(ServiceManager.GetResourceImagesPath(), name)));
                Assert.False(ServiceManager.ProcessSeedImages().ThrewException);
                Assert.All(imageNames, name => Assert.True(File.Exists(Path.Combine(ServiceManager.GetResourceImagesPath(), name)), name));
            }
        }

        [Fact]
        public void LoadingTheSeedAgainKeepsOneCopyOfEachRow()
        {
            var seed = ServiceManager.GetSeedXmlData();

            // The seed may already be loaded by an earlier test, so this load is a repeat and must
            // replace rows, not add to them.
            CatalogueFixture.LoadSeed();

            using (var database = new FenreRoDatabase(FenreRoDatabase.DatabaseFilePath))
            {
                Assert.Equal(seed.Products.Count, database.Table<Product>().Count());
                Assert.Equal(seed.SKUs.Count, database.Table<SKU>().Count());
                // One DataVersion row shows that the version, too, was replaced and not added.
                Assert.Single(database.Table<DataVersion>());
            }
        }
    }
}
