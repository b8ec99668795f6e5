/*
 * Answers the program's catalogue, promotion and saved-list queries from a single SQLite
 * connection, and turns entity rows into view models before they leave the lock. Each public
 * static method passes a lambda to Run. Run opens the connection on its first call and holds one
 * lock for the whole lambda, so the private instance helpers it calls (ActiveProducts, NameOf and
 * the To...ViewModel builders) run on that connection without locking again. NameOf supplies names
 * by reading one row by key and taking its Name property. Competitor matching is the one path that
 * calls out of the class: it computes under the lock, then logs the search through ServiceManager
 * after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using Valtara.ElsaVia.Common.Constants;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Data.Entities;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;

namespace Valtara.ElsaVia.Shared.Shared.Data
{
    /// <summary>
    /// The offline catalogue and the user's lists, kept in one SQLite file beside the program.
    /// The static members share one connection, opened on first use and used under a lock,
    /// because pages call them from worker threads as well as the UI thread. Only active rows
    /// count, except for the names filled into view models.
    /// </summary>
    public class FenreRoDatabase : SQLiteConnection
    {
        /// <summary>
        /// Guards both the lazy creation of database and every use of it, so no two threads use the
        /// connection at the same time.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// Null until the first Run creates it; after that, every static method shares it.
        /// </summary>
        private static FenreRoDatabase database;

        /// <summary>
        /// The file splash.xaml.cs checks for: Database/FenreRoDatabase.db3 in the program folder.
        /// </summary>
        public static string DatabaseFilePath
        {
            // Built on each read from the running program's base directory, so it does not depend
            // on the current working directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "FenreRoDatabase.db3"); }
        }

        /// <summary>
        /// Opens the file and creates every table that is missing.
        /// </summary>
        public FenreRoDatabase(string path) : base(path)
        {
            // Each CreateTable also registers the type's mapping on this connection, and
            // ClearTable looks tables up by name among those mappings.
            CreateTable<BladeMatch>();
            CreateTable<BrandGrouping>();
            CreateTable<BrandType>();
            CreateTable<Course>();
            CreateTable<CourseCategory>();
            CreateTable<DataVersion>();
            CreateTable<Distributor>();
            CreateTable<GritType>();
            CreateTable<GritTypeMatch>();
            CreateTable<Manufacturer>();
            CreateTable<MatchType>();
            CreateTable<MyBurLabelFormSKU>();
            CreateTable<MyBurOrderFormSKU>();
            CreateTable<MyEmailSKU>();
            CreateTable<MySampleRequestProduct>();
            CreateTable<Package>();
            CreateTable<Product>();
            CreateTable<ProductPromotion>();
            CreateTable<ProductType>();
            CreateTable<Promotion>();
            CreateTable<ResourceFile>();
            CreateTable<ShankStyle>();
            CreateTable<ShankStyleMatch>();
            CreateTable<Shape>();
            CreateTable<SKU>();
        }

        #region Connection
        /// <summary>
        /// The lock is held from the lazy open until the query returns. Callers end their chains
        /// with ToList or FirstOrDefault so that all the work finishes inside the lock; a deferred
        /// LINQ sequence returned unenumerated would run later, outside the lock.
        /// </summary>
        private static T Run<T>(Func<FenreRoDatabase, T> query)
        {
            lock (locker)
            {
                // The first caller pays for opening the file and creating the tables. If the
                // constructor throws, database stays null and the next call tries again.
                if (database == null)
                    database = new FenreRoDatabase(DatabaseFilePath);
                return query(database);
            }
        }

        private static void Run(Action<FenreRoDatabase> command)
        {
            // Commands go through the query overload by returning a dummy true, so only one method
            // takes the lock and opens the connection.
            Run(db => { command(db); return true; });
        }
        #endregion Connection

        #region Catalogue
        public static ProductViewModel GetProduct(int productID)
        {
            return Run(db =>
            {
                // An inactive product gives null, just as a missing one does.
                var product = db.Table<Product>().Where(p => p.ProductID == productID && p.IsActive).FirstOrDefault();
                return product == null ? null : db.ToProductViewModel(product);
            });
        }

        public static ProductTypeViewModel GetProductType(int productTypeID)
        {
            // The Where runs as SQL, and ToList loads the matching rows before the in-memory
            // Select shapes them. No active row gives null.
            return Run(db => db.Table<ProductType>().Where(t => t.ProductTypeID == productTypeID && t.IsActive).ToList()
                .Select(t => new ProductTypeViewModel { ProductTypeID = t.ProductTypeID, Name = t.Name }).FirstOrDefault());
        }

        public static BrandGroupingViewModel GetBrandGrouping(int brandGroupingID)
        {
            return Run(db => db.Table<BrandGrouping>().Where(g => g.BrandGroupingID == brandGroupingID && g.IsActive).ToList()
                .Select(g => new BrandGroupingViewModel { BrandGroupingID = g.BrandGroupingID, Name = g.Name }).FirstOrDefault());
        }

        public static BrandTypeViewModel GetBrandType(int brandTypeID)
        {
            // ToBrandTypeViewModel issues a further query to count shapes, so it runs on the
            // loaded rows after ToList.
            return Run(db => db.Table<BrandType>().Where(t => t.BrandTypeID == brandTypeID && t.IsActive).ToList()
                .Select(db.ToBrandTypeViewModel).FirstOrDefault());
        }

        /// <summary>
        /// The grouping's brand types by name, each counting the distinct shapes of the maker's
        /// products of that type.
        /// </summary>
        public static List<BrandTypeViewModel> GetBrandTypes(int brandGroupingID)
        {
            // Sorted by name in the query. Each row then costs one more load of the
            // ManufacturerIDs.Valtara products to compute its ShapeCount.
            return Run(db => db.Table<BrandType>().Where(t => t.BrandGroupingID == brandGroupingID && t.IsActive)
                .OrderBy(t => t.Name).ToList().Select(db.ToBrandTypeViewModel).ToList());
        }

        /// <summary>
        /// The shape with the number of the maker's products of that shape.
        /// </summary>
        public static ShapeViewModel GetShape(int shapeID)
        {
            // The count always uses only the active products of ManufacturerIDs.Valtara. An
            // inactive or missing shape gives null.
            return Run(db => db.Table<Shape>().Where(s => s.ShapeID == shapeID && s.IsActive).ToList()
                .Select(s => db.ToShapeViewModel(s, db.ActiveProducts((int)ManufacturerIDs.Valtara).Count(p => p.ShapeID == s.ShapeID))).FirstOrDefault());
        }

        public static List<ShapeViewModel> GetManufacturerBrandTypeShapes(ManufacturerIDs manufacturerID, int brandTypeID)
        {
            // ShapesOf receives only the manufacturer's active products of this brand type, so a
            // shape with none of them is left out of the list.
            return Run(db => db.ShapesOf(db.ActiveProducts((int)manufacturerID).Where(p => p.BrandTypeID == brandTypeID)));
        }

        public static List<ShapeViewModel> GetManufacturerProductTypeShapes(ManufacturerIDs manufacturerID, int productTypeID)
        {
            return Run(db => db.ShapesOf(db.ActiveProducts((int)manufacturerID).Where(p => p.ProductTypeID == productTypeID)));
        }

        public static List<ProductViewModel> GetManufacturerBrandTypeShapeProducts(ManufacturerIDs manufacturerID, int brandTypeID, int shapeID)
        {
            // Both filters run in memory on the loaded products; ToProductViewModels then sorts by
            // shape number and then by head diameter.
            return Run(db => db.ToProductViewModels(db.ActiveProducts((int)manufacturerID)
                .Where(p => p.BrandTypeID == brandTypeID && p.ShapeID == shapeID)));
        }

        public static List<ProductViewModel> GetManufacturerProductTypeShapeProducts(ManufacturerIDs manufacturerID, int productTypeID, int shapeID)
        {
            return Run(db => db.ToProductViewModels(db.ActiveProducts((int)manufacturerID)
                .Where(p => p.ProductTypeID == productTypeID && p.ShapeID == shapeID)));
        }

        public static List<ProductViewModel> GetManufacturerShapeNumberProducts(ManufacturerIDs manufacturerID, string shapeNumber)
        {
            // SameNumber is a C# method, so this filter runs on the loaded list rather than in
            // SQL. A null shapeNumber matches nothing.
            return Run(db => db.ToProductViewModels(db.ActiveProducts((int)manufacturerID)
                .Where(p => SameNumber(p.ShapeNumber, shapeNumber))));
        }

        /// <summary>
        /// The product of the SKU with that number, when the product is that manufacturer's.
        /// </summary>
        public static ProductViewModel GetManufacturerSKUNumberProduct(ManufacturerIDs manufacturerID, string skuNumber)
        {
            return Run(db =>
            {
                // Several SKU rows may share a number, so the product IDs of all of them are
                // collected before the manufacturer narrows them.
                var productIDs = db.ActiveSKUs().Where(s => SameNumber(s.Number, skuNumber)).Select(s => s.ProductID).ToList();
                // The first of the manufacturer's active products among those IDs is returned; if
                // there is none, the result is null. An inactive product is skipped even when its
                // SKU is active.
                var product = db.ActiveProducts((int)manufacturerID).FirstOrDefault(p => productIDs.Contains(p.ProductID));
                return product == null ? null : db.ToProductViewModel(product);
            });
        }

        /// <summary>
        /// The maker's own item numbers: the product's SKUs that belong to no distributor.
        /// </summary>
        public static List<SKUViewModel> GetManufacturerSKUs(int productID)
        {
            // A null DistributorID marks the maker's own SKU. Numbers sort as text, so "10" comes
            // before "9".
            return Run(db => db.ActiveSKUs().Where(s => s.ProductID == productID && s.DistributorID == null)
                .OrderBy(s => s.Number).Select(db.ToSKUViewModel).ToList());
        }

        public static List<SKUViewModel> GetDistributorSKUs(int distributorID, int productID)
        {
            return Run(db => db.ActiveSKUs().Where(s => s.ProductID == productID && s.DistributorID == distributorID)
                .OrderBy(s => s.Number).Select(db.ToSKUViewModel).ToList());
        }

        public static DistributorViewModel GetDistributor(int distributorID)
        {
            return Run(db => db.Table<Distributor>().Where(d => d.DistributorID == distributorID && d.IsActive).ToList()
                .Select(d => new DistributorViewModel { DistributorID = d.DistributorID, Name = d.Name }).FirstOrDefault());
        }

        public static List<DistributorViewModel> GetDistributors()
        {
            return Run(db => db.Table<Distributor>().Where(d => d.IsActive).OrderBy(d => d.Name).ToList()
                .Select(d => new DistributorViewModel { DistributorID = d.DistributorID, Name = d.Name }).ToList());
        }
        #endregion Catalogue

        #region Promotions
        public static PromotionViewModel GetPromotion(int promotionID)
        {
            return Run(db => db.Table<Promotion>().Where(p => p.PromotionID == promotionID && p.IsActive).ToList()
                .Select(db.ToPromotionViewModel).FirstOrDefault());
        }

        /// <summary>
        /// Promotions valid today of the manufacturer or, when distributorID is not 0, of that
        /// distributor; newest first.
        /// </summary>
        public static List<PromotionViewModel> GetAvailableManufacturerAndDistributorPromotions(ManufacturerIDs manufacturerID, int distributorID)
        {
            // The date and owner rules are applied in AvailablePromotions; this method only shapes
            // the rows into view models.
            return Run(db => db.AvailablePromotions((int)manufacturerID, distributorID).Select(db.ToPromotionViewModel).ToList());
        }

        /// <summary>
        /// The same promotions, narrowed to those for all products or linked to this one.
        /// </summary>
        public static List<PromotionViewModel> GetAvailableManufacturerAndDistributorProductPromotions(ManufacturerIDs manufacturerID, int productID, int distributorID)
        {
            return Run(db =>
            {
                // Loads the product's active promotion links once, so the Contains below checks an
                // in-memory list.
                var linked = db.Table<ProductPromotion>().Where(pp => pp.ProductID == productID && pp.IsActive)
                    .ToList().Select(pp => pp.PromotionID).ToList();
                // A promotion flagged for all products needs no link row. A promotion that is not
                // for all products is hidden when its only link is inactive.
                return db.AvailablePromotions((int)manufacturerID, distributorID)
                    .Where(p => p.AppliesToAllProducts || linked.Contains(p.PromotionID))
                    .Select(db.ToPromotionViewModel).ToList();
            });
        }
        #endregion Promotions

        #region User Lists
        public static List<EmailSKUViewModel> GetEmailSKUs()
        {
            // Rows come back in ID order. SKU is null for a row whose SKU no longer exists,
            // because SKUNumber looks the row up without checking IsActive.
            return Run(db => db.Table<MyEmailSKU>().OrderBy(m => m.MyEmailSKUID).ToList()
                .Select(m => new EmailSKUViewModel { MyEmailSKUID = m.MyEmailSKUID, SKUID = m.SKUID, SKU = db.SKUNumber(m.SKUID) }).ToList());
        }

        public static List<BurLabelSKUViewModel> GetBurLabelSKUs()
        {
            return Run(db => db.Table<MyBurLabelFormSKU>().OrderBy(m => m.MyBurLabelFormSKUID).ToList()
                .Select(m => new BurLabelSKUViewModel { MyBurLabelFormSKUID = m.MyBurLabelFormSKUID, SKUID = m.SKUID, SKU = db.SKUNumber(m.SKUID) }).ToList());
        }

        public static List<BurOrderSKUViewModel> GetBurOrderSKUs()
        {
            return Run(db => db.Table<MyBurOrderFormSKU>().OrderBy(m => m.MyBurOrderFormSKUID).ToList()
                .Select(m => new BurOrderSKUViewModel { MyBurOrderFormSKUID = m.MyBurOrderFormSKUID, SKUID = m.SKUID, SKU = db.SKUNumber(m.SKUID) }).ToList());
        }

        public static List<SKUViewModel> GetEmailSKULists()
        {
            // Unlike GetEmailSKUs, ListedSKUs drops rows whose SKU is gone instead of returning
            // them with a null number.
            return Run(db => db.ListedSKUs(db.Table<MyEmailSKU>().OrderBy(m => m.MyEmailSKUID).ToList().Select(m => m.SKUID)));
        }

        public static List<SKUViewModel> GetBurLabelSKUList()
        {
            return Run(db => db.ListedSKUs(db.Table<MyBurLabelFormSKU>().OrderBy(m => m.MyBurLabelFormSKUID).ToList().Select(m => m.SKUID)));
        }

        public static List<SKUViewModel> GetBurOrderSKUList()
        {
            return Run(db => db.ListedSKUs(db.Table<MyBurOrderFormSKU>().OrderBy(m => m.MyBurOrderFormSKUID).ToList().Select(m => m.SKUID)));
        }

        public static bool HasEmailSKU(int skuID)
        {
            // The count runs in SQL; one row or several duplicate rows for the SKU both give true.
            return Run(db => db.Table<MyEmailSKU>().Where(m => m.SKUID == skuID).Count() > 0);
        }

        public static bool HasBurLabelSKU(int skuID)
        {
            return Run(db => db.Table<MyBurLabelFormSKU>().Where(m => m.SKUID == skuID).Count() > 0);
        }

        public static bool HasBurOrderSKU(int skuID)
        {
            return Run(db => db.Table<MyBurOrderFormSKU>().Where(m => m.SKUID == skuID).Count() > 0);
        }

        public static bool HasSampleRequestProduct(int productID)
        {
            return Run(db => db.Table<MySampleRequestProduct>().Where(m => m.ProductID == productID).Count() > 0);
        }

        /// <summary>
        /// An empty filter returns every saved product; another only those whose description
        /// contains it.
        /// </summary>
        public static List<SampleRequestProductViewModel> GetMySampleRequestProducts(string filter)
        {
            // The filter runs after the descriptions are looked up, because the description is
            // stored on Product. A product that no longer exists has a null description, so it
            // passes only an empty filter. For example, the filter "dia" keeps a description
            // containing "Diamond", because case is ignored.
            return Run(db => db.Table<MySampleRequestProduct>().OrderBy(m => m.MySampleRequestProductID).ToList()
                .Select(db.ToSampleRequestProductViewModel)
                .Where(m => string.IsNullOrEmpty(filter) || (m.Description ?? "").IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .ToList());
        }

        public static SampleRequestProductViewModel GetMySampleRequestProduct(int productID)
        {
            // Of duplicate rows for one product, the first one loaded is returned; no row gives
            // null.
            return Run(db => db.Table<MySampleRequestProduct>().Where(m => m.ProductID == productID).ToList()
                .Select(db.ToSampleRequestProductViewModel).FirstOrDefault());
        }
        #endregion User Lists

        #region Saving
        /// <summary>
        /// Inserts an entity whose ID is 0, otherwise updates it.
        /// </summary>
        public static void SaveItem(IBusinessEntity item)
        {
            Run(db =>
            {
                // The ID decides between Insert and Update, so an entity must carry 0 until it is
                // first saved. An Update of an ID that has no row changes nothing.
                if (item.ID == 0)
                    db.Insert(item);
                else
                    db.Update(item);
            });
        }

        public static void DeleteItem<T>(int id)
        {
            // T must be a mapped table type whose primary key is id; an id with no row deletes
            // nothing.
            Run(db => { db.Delete<T>(id); });
        }

        /// <summary>
        /// Replaces T's rows with the given ones inside one transaction, so a row that fails leaves
        /// the old rows in place. A null list leaves the table as it is.
        /// </summary>
        public static void SaveItemsUsingTemp<T>(List<T> items)
        {
            // Null leaves the table untouched, but an empty list still clears it.
            if (items == null)
                return;
            Run(db => db.RunInTransaction(() =>
            {
                // The delete and the inserts share one transaction, so an exception in either
                // rolls both back and is rethrown, and the old rows stay.
                db.DeleteAll<T>();
                // Passes false because the surrounding RunInTransaction already covers the
                // inserts.
                db.InsertAll(items, false);
            }));
        }

        /// <summary>
        /// Deletes every row of the table with that name; a name that is no table of the
        /// catalogue throws.
        /// </summary>
        public static void ClearTable(string tableName)
        {
            // Compares the name, ignoring case, against the mapped table names. No match, or more
            // than one, makes Single throw before anything is deleted.
            Run(db => { db.DeleteAll(db.TableMappings.Single(m => string.Equals(m.TableName, tableName, StringComparison.OrdinalIgnoreCase))); });
        }

        public static int GetCurrentDataVersionID()
        {
            // An empty DataVersions table gives 0; with several rows, the first one loaded is
            // returned.
            return Run(db => db.Table<DataVersion>().ToList().Select(v => v.DataVersionID).FirstOrDefault());
        }

        /// <summary>
        /// Leaves exactly one DataVersions row, holding the given id.
        /// </summary>
        public static void UpdateCurrentDataVersionID(int newCurrentDataVersionID)
        {
            Run(db => db.RunInTransaction(() =>
            {
                // The delete and the insert run in one transaction, so a failed insert keeps the
                // old version row.
                db.DeleteAll<DataVersion>();
                db.Insert(new DataVersion { DataVersionID = newCurrentDataVersionID });
            }));
        }
        #endregion Saving

        #region Competitor SKU Matching
        /// <summary>
        /// Finds the competitor item with that number and matches it to the maker's products of the
        /// same type, shape and head diameter. A session Guid means the search is logged with the
        /// service; offline (an empty Guid) nothing is sent.
        /// </summary>
        public static CompetitorProductWithMatchesViewModel SearchCompetitorSKUForMatches(string competitorSKUNumber, string sessionGuid)
        {
            // Matching runs under the lock and finishes before the service is called, so the
            // network call does not hold the connection.
            var result = Run(db => db.MatchCompetitorSKU(competitorSKUNumber));
            // The search is logged only when there is a session. ReturnedAResult tells whether the
            // number named a competitor item, not whether that item had matches.
            if (!string.IsNullOrEmpty(sessionGuid))
                ServiceManager.LogSearchResult(new SearchResultDTO { Guid = sessionGuid, Term = competitorSKUNumber, ReturnedAResult = result.CompetitorProduct != null });
            return result;
        }

        private CompetitorProductWithMatchesViewModel MatchCompetitorSKU(string competitorSKUNumber)
        {
            // Starts as NotFound, which remains the result when no competitor item has this
            // number.
            var result = new CompetitorProductWithMatchesViewModel(competitorSKUNumber) { MatchTypeID = MatchTypeIDs.NotFound };
            // Every active SKU is loaded and compared in memory, because SameNumber trims and
            // ignores case.
            var productIDs = ActiveSKUs().Where(s => SameNumber(s.Number, competitorSKUNumber)).Select(s => s.ProductID).ToList();
            // A number that belongs only to ManufacturerIDs.Valtara products finds no competitor
            // here, so searching for such a SKU gives "Item not found".
            var competitor = ActiveProducts().FirstOrDefault(p => productIDs.Contains(p.ProductID) && p.ManufacturerID != (int)ManufacturerIDs.Valtara);
            if (competitor != null)
            {
                result.CompetitorProduct = ToProductViewModel(competitor);
                // Candidates must equal the competitor item exactly on product type, shape and
                // head diameter; the other traits only grade them. A candidate is kept only when
                // MatchTypeOf gives it a grade. The kept candidates sort best grade first; ties go
                // by the brand type's MatchOrder and then by the grit match row's MatchOrder. A
                // missing brand type or grit row counts as 0, and this includes equal grits that
                // have no row.
                var matches = ActiveProducts((int)ManufacturerIDs.Valtara)
                    .Where(p => p.ProductTypeID == competitor.ProductTypeID && p.ShapeID == competitor.ShapeID && p.HeadDiameter == competitor.HeadDiameter)
                    .Select(p => new { Product = p, MatchType = MatchTypeOf(competitor, p), BrandType = p.BrandTypeID.HasValue ? Find<BrandType>(p.BrandTypeID.Value) : null, Grit = GritMatchOf(competitor, p) })
                    .Where(m => m.MatchType.HasValue)
                    .OrderBy(m => m.MatchType.Value)
                    .ThenBy(m => m.BrandType == null ? 0 : m.BrandType.MatchOrder)
                    .ThenBy(m => m.Grit == null ? 0 : m.Grit.MatchOrder)
                    .ToList();
                // The Select below captures this counter, and ToList runs the Select once in
                // order, so the matches are numbered 1, 2, 3 in their sorted order.
                var matchNumber = 0;
                result.ValtaraProductIDMatches = matches.Select(m => new ValtaraProductIDMatch
                {
                    MatchNumber = ++matchNumber,
                    ProductID = m.Product.ProductID,
                    MatchTypeID = m.MatchType.Value,
                    MatchTypeName = NameOf<MatchType>(m.MatchType),
                    NumberOfBlades = m.Product.NumberOfBlades,
                    ShankStyleName = NameOf<ShankStyle>(m.Product.ShankStyleID),
                    BrandTypeName = m.BrandType == null ? null : m.BrandType.Name,
                    GritTypeName = NameOf<GritType>(m.Product.GritTypeID)
                }).ToList();
                // The overall grade is that of the first match, which sorts best. When every
                // candidate fails a check, the result is NoMatch.
                result.MatchTypeID = matches.Count == 0 ? MatchTypeIDs.NoMatch : (MatchTypeIDs)matches[0].MatchType.Value;
            }
            // Runs for every outcome, including NotFound, so the result always gets a name, stars,
            // a colour and a description.
            DescribeMatch(result);
            return result;
        }

        /// <summary>
        /// The worst (highest) match type of the shank, grit and blade checks that apply, or null
        /// when a check has no row for the pair.
        /// </summary>
        private int? MatchTypeOf(Product competitor, Product candidate)
        {
            var checks = new List<int?>();
            // The shank check is always made. Equal styles grade Exact; otherwise the active
            // ShankStyleMatch row for this competitor-to-Valtara pair gives the grade, and no row
            // gives null.
            checks.Add(competitor.ShankStyleID == candidate.ShankStyleID ? (int)MatchTypeIDs.Exact
                : Table<ShankStyleMatch>().Where(m => m.IsActive && m.CompetitorShankStyleID == competitor.ShankStyleID && m.ValtaraShankStyleID == candidate.ShankStyleID)
                    .ToList().Select(m => (int?)m.MatchTypeID).FirstOrDefault());
            // Grit and blades are checked only when the competitor item records them, so a
            // competitor with no grit is never excluded on grit.
            if (competitor.GritTypeID.HasValue)
                checks.Add(competitor.GritTypeID == candidate.GritTypeID ? (int)MatchTypeIDs.Exact
                    : GritMatchOf(competitor, candidate)?.MatchTypeID);
            // Blade rows are keyed by the two blade counts rather than by IDs.
            if (competitor.NumberOfBlades.HasValue)
                checks.Add(competitor.NumberOfBlades == candidate.NumberOfBlades ? (int)MatchTypeIDs.Exact
                    : Table<BladeMatch>().Where(m => m.IsActive && m.ValtaraBladeCount == candidate.NumberOfBlades && m.CompetitorBladeCount == competitor.NumberOfBlades)
                        .ToList().Select(m => (int?)m.MatchTypeID).FirstOrDefault());
            // Any missing grade rejects the candidate; otherwise the highest value wins. For
            // example, grades 1 and 3 give 3, while 1 and null give null.
            return checks.Any(c => !c.HasValue) ? null : checks.Max();
        }

        private GritTypeMatch GritMatchOf(Product competitor, Product candidate)
        {
            // Serves both as a grading check and, in MatchCompetitorSKU, as the grit sort key.
            // With no active row it gives null.
            return Table<GritTypeMatch>().Where(m => m.IsActive && m.CompetitorGritTypeID == competitor.GritTypeID && m.ValtaraGritTypeID == candidate.GritTypeID).FirstOrDefault();
        }

        /// <summary>
        /// The name, stars, colour and tile line of the result's match type.
        /// </summary>
        private void DescribeMatch(CompetitorProductWithMatchesViewModel result)
        {
            // The name is read from the MatchTypes table by the enum's numeric value, so it is
            // null when that table lacks the row.
            result.MatchTypeName = NameOf<MatchType>((int)result.MatchTypeID);
            // Exact gives 4 full stars, Close 3 and Subsitute 2; any other type gives none.
            var fullStars = result.MatchTypeID == MatchTypeIDs.Exact ? 4 : result.MatchTypeID == MatchTypeIDs.Close ? 3 : result.MatchTypeID == MatchTypeIDs.Subsitute ? 2 : 0;
            // The list always has four entries, so Close shows three full stars and one empty one.
            result.Stars = Enumerable.Range(0, 4).Select(i => i < fullStars ? FontAwesomeIcons.StarFull : FontAwesomeIcons.StarEmpty).ToList();
            switch (result.MatchTypeID)
            {
                case MatchTypeIDs.Exact:
                    SetMatchColor(result, Colors.MatchGreen.R, Colors.MatchGreen.G, Colors.MatchGreen.B);
                    break;
                case MatchTypeIDs.Close:
                    SetMatchColor(result, Colors.MatchYellow.R, Colors.MatchYellow.G, Colors.MatchYellow.B);
                    break;
                case MatchTypeIDs.Subsitute:
                    SetMatchColor(result, Colors.MatchOrange.R, Colors.MatchOrange.G, Colors.MatchOrange.B);
                    break;
                default:
                    SetMatchColor(result, Colors.MatchGray.R, Colors.MatchGray.G, Colors.MatchGray.B);
                    break;
            }
            // A null match list counts as 0.
            var matchCount = result.ValtaraProductIDMatches == null ? 0 : result.ValtaraProductIDMatches.Count;
            // "Not found" takes precedence over the count. Otherwise one match gives "1 match" and
            // three give "3 matches".
            result.MatchDescription = result.CompetitorProduct == null ? "Item not found"
                : matchCount == 0 ? "No match found"
                : matchCount + (matchCount == 1 ? " match" : " matches");
        }

        private static void SetMatchColor(CompetitorProductWithMatchesViewModel result, int r, int g, int b)
        {
            result.MatchColorR = r;
            result.MatchColorG = g;
            result.MatchColorB = b;
        }
        #endregion Competitor SKU Matching

        #region Private Helpers
        /// <summary>
        /// Numbers typed by a user match whatever their case and surrounding spaces.
        /// </summary>
        private static bool SameNumber(string stored, string entered)
        {
            // Null on either side never matches; " ab12 " and "AB12" do match.
            return stored != null && entered != null && string.Equals(stored.Trim(), entered.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private List<Product> ActiveProducts()
        {
            // Both overloads load whole rows into a list, so callers can filter with C# methods
            // and reuse the result.
            return Table<Product>().Where(p => p.IsActive).ToList();
        }

        private List<Product> ActiveProducts(int manufacturerID)
        {
            return Table<Product>().Where(p => p.IsActive && p.ManufacturerID == manufacturerID).ToList();
        }

        private List<SKU> ActiveSKUs()
        {
            return Table<SKU>().Where(s => s.IsActive).ToList();
        }

        private string NameOf<T>(int? id) where T : new()
        {
            if (!id.HasValue)
                return null;
            var row = Find<T>(id.Value);
            // Reads the Name property by reflection, so T must have a string property named Name
            // or this throws. Find gives null for a key with no row, and that null is passed on.
            return row == null ? null : (string)typeof(T).GetProperty("Name").GetValue(row);
        }

        private ProductViewModel ToProductViewModel(Product product)
        {
            // Find ignores IsActive, so an inactive brand type, shape or other lookup row still
            // supplies its name here.
            var brandType = product.BrandTypeID.HasValue ? Find<BrandType>(product.BrandTypeID.Value) : null;
            return new ProductViewModel
            {
                ProductID = product.ProductID,
                ProductTypeID = product.ProductTypeID,
                ShankStyleID = product.ShankStyleID,
                GritTypeID = product.GritTypeID,
                NumberOfBlades = product.NumberOfBlades,
                Description = product.Description,
                ManufacturerName = NameOf<Manufacturer>(product.ManufacturerID),
                BrandGroupingName = brandType == null ? null : NameOf<BrandGrouping>(brandType.BrandGroupingID),
                BrandTypeName = brandType == null ? null : brandType.Name,
                ShapeName = NameOf<Shape>(product.ShapeID),
                ShapeNumber = product.ShapeNumber,
                ShankStyleName = NameOf<ShankStyle>(product.ShankStyleID),
                GritTypeName = NameOf<GritType>(product.GritTypeID),
                ProductTypeName = NameOf<ProductType>(product.ProductTypeID),
                SpecialFeatures = product.SpecialFeatures,
                SmallImageName = NameOf<ResourceFile>(product.SmallImageResourceFileID),
                LargeImageName = NameOf<ResourceFile>(product.LargeImageResourceFileID),
                HeadDiameter = product.HeadDiameter,
                HeadLength = product.HeadLength
            };
        }

        private List<ProductViewModel> ToProductViewModels(IEnumerable<Product> products)
        {
            // Shape numbers sort as text, so "100" comes before "20"; products with equal numbers
            // are then sorted by head diameter.
            return products.OrderBy(p => p.ShapeNumber).ThenBy(p => p.HeadDiameter).Select(ToProductViewModel).ToList();
        }

        private BrandTypeViewModel ToBrandTypeViewModel(BrandType brandType)
        {
            // ShapeCount counts distinct shapes among the active ManufacturerIDs.Valtara products
            // of this type. For example, two products of shape 5 and one of shape 7 give 2.
            return new BrandTypeViewModel
            {
                BrandTypeID = brandType.BrandTypeID,
                BrandGroupingID = brandType.BrandGroupingID,
                Name = brandType.Name,
                ShapeCount = ActiveProducts((int)ManufacturerIDs.Valtara).Where(p => p.BrandTypeID == brandType.BrandTypeID)
                    .Select(p => p.ShapeID).Distinct().Count()
            };
        }

        private ShapeViewModel ToShapeViewModel(Shape shape, int productCount)
        {
            return new ShapeViewModel
            {
                ShapeID = shape.ShapeID,
                Name = shape.Name,
                ProductCount = productCount,
                FileName = NameOf<ResourceFile>(shape.ResourceFileID)
            };
        }

        /// <summary>
        /// The active shapes of the given products by name, each with its number of those products.
        /// </summary>
        private List<ShapeViewModel> ShapesOf(IEnumerable<Product> products)
        {
            // Counts the given products by shape; for example, shapes 5, 5 and 7 give {5: 2, 7:
            // 1}.
            var counts = products.GroupBy(p => p.ShapeID).ToDictionary(g => g.Key, g => g.Count());
            // Only active shapes that appear in counts are returned. With the counts above and
            // shape 7 inactive, the list holds shape 5 alone with a count of 2.
            return Table<Shape>().Where(s => s.IsActive).ToList().Where(s => counts.ContainsKey(s.ShapeID))
                .OrderBy(s => s.Name).Select(s => ToShapeViewModel(s, counts[s.ShapeID])).ToList();
        }

        private SKUViewModel ToSKUViewModel(SKU sku)
        {
            // A SKU with no package gets an empty name instead of null.
            return new SKUViewModel { SKUID = sku.SKUID, Number = sku.Number, PackageName = NameOf<Package>(sku.PackageID) ?? "" };
        }

        private string SKUNumber(int skuID)
        {
            var sku = Find<SKU>(skuID);
            return sku == null ? null : sku.Number;
        }

        private List<SKUViewModel> ListedSKUs(IEnumerable<int> skuIDs)
        {
            // Keeps the order of the IDs, drops any ID with no SKU row, and does not filter on
            // IsActive.
            return skuIDs.Select(id => Find<SKU>(id)).Where(s => s != null).Select(ToSKUViewModel).ToList();
        }

        private SampleRequestProductViewModel ToSampleRequestProductViewModel(MySampleRequestProduct row)
        {
            // The product is looked up without checking IsActive, so a saved product that has been
            // made inactive keeps its description.
            var product = Find<Product>(row.ProductID);
            return new SampleRequestProductViewModel
            {
                MySampleRequestProductID = row.MySampleRequestProductID,
                ProductID = row.ProductID,
                Description = product == null ? null : product.Description
            };
        }

        private List<Promotion> AvailablePromotions(int manufacturerID, int distributorID)
        {
            // Today is read once per call and compared by date only. A promotion that starts today
            // counts whatever its start hour, and one that ends today counts until the date
            // changes.
            var today = DateTime.Today;
            // The manufacturer's promotions are always included. A distributor's promotions are
            // included only when distributorID is not 0, so passing 0 selects the manufacturer's
            // promotions alone.
            return Table<Promotion>().Where(p => p.IsActive).ToList()
                .Where(p => p.StartsOn.Date <= today && (!p.EndsOn.HasValue || p.EndsOn.Value.Date >= today))
                .Where(p => p.ManufacturerID == manufacturerID || (distributorID != 0 && p.DistributorID == distributorID))
                .OrderByDescending(p => p.StartsOn).ToList();
        }

        private PromotionViewModel ToPromotionViewModel(Promotion promotion)
        {
            return new PromotionViewModel
            {
                PromotionID = promotion.PromotionID,
                Name = promotion.Name,
                Code = promotion.Code,
                Disclaimer = promotion.Disclaimer,
                ValidDates = promotion.ValidDates,
                Details = promotion.Details,
                ImageName = NameOf<ResourceFile>(promotion.ImageResourceFileID),
                StartsOn = promotion.StartsOn,
                EndsOn = promotion.EndsOn
            };
        }
        #endregion Private Helpers
    }
}
