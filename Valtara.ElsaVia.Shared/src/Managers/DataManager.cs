/*
 * Static facade that forwards each query to FenreRoDatabase and keeps no state of its own. Most
 * methods pass their arguments straight through. The Valtara-named methods add
 * ManufacturerIDs.Valtara as the manufacturer argument, so callers supply only the remaining
 * filters. The two distributor-list variants add a placeholder entry with DistributorID 0 at the
 * front. The competitor search runs up to ten SKU lookups in a fixed order and numbers the results
 * from 1. ClearTable and UpdateCurrentDataVersionID change stored data instead of reading it.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Extensions;
using Valtara.ElsaVia.Shared.Shared.Models.DTOs;
using Valtara.ElsaVia.Shared.Shared.Models.Views;

namespace Valtara.ElsaVia.Shared.Shared.Managers
{
    public class DataManager
    {
        #region Promotions
        /// <summary>
        /// Returns Valtara promotions together with promotions for the given distributor.
        /// </summary>
        public static List<PromotionViewModel> GetAvailableValtaraAndDistributorPromotions(int distributorID)
        {
            // Returns Valtara + Client Promotions
            return FenreRoDatabase.GetAvailableManufacturerAndDistributorPromotions(ManufacturerIDs.Valtara, distributorID);
        }

        /// <summary>
        /// Narrows the promotions lookup to one product and still fixes the manufacturer to
        /// Valtara. The parameter order is product then distributor, while GetDistributorSKUs takes
        /// distributor then product.
        /// </summary>
        public static List<PromotionViewModel> GetAvailableValtaraAndDistributorProductPromotions(int productID, int distributorID)
        {
            // Returns Valtara + Client Promotions
            return FenreRoDatabase.GetAvailableManufacturerAndDistributorProductPromotions(ManufacturerIDs.Valtara, productID, distributorID);
        }
        #endregion Promotions
        
        #region Brand Groupings
        public static BrandGroupingViewModel GetBrandGrouping(int brandGroupingID)
        {
            return FenreRoDatabase.GetBrandGrouping(brandGroupingID);
        }
        #endregion Brand Groupings

        #region Brand Types
        public static BrandTypeViewModel GetBrandType(int brandTypeID)
        {
            return FenreRoDatabase.GetBrandType(brandTypeID);
        }

        public static List<BrandTypeViewModel> GetBrandTypes(int brandGroupingID)
        {
            return FenreRoDatabase.GetBrandTypes(brandGroupingID);
        }
        #endregion Brand Types

        #region Bur Label and Bur Order SKUs
        public static List<BurLabelSKUViewModel> GetBurLabelSKUs()
        {
            return FenreRoDatabase.GetBurLabelSKUs();
        }

        public static List<BurOrderSKUViewModel> GetBurOrderSKUs()
        {
            return FenreRoDatabase.GetBurOrderSKUs();
        }
        #endregion Bur Label and Bur Order SKUs

        #region Valtara Shapes
        /// <summary>
        /// Filters shapes by brand type. GetValtaraProductTypeShapes does the same by product type,
        /// and the two IDs are not interchangeable.
        /// </summary>
        public static List<ShapeViewModel> GetValtaraBrandTypeShapes(int brandTypeID)
        {
            return FenreRoDatabase.GetManufacturerBrandTypeShapes(ManufacturerIDs.Valtara, brandTypeID);
        }
        #endregion Valtara Shapes

        #region Valtara Shape Products
        public static List<ProductViewModel> GetValtaraBrandTypeShapeProducts(int brandTypeID, int shapeID)
        {
            return FenreRoDatabase.GetManufacturerBrandTypeShapeProducts(ManufacturerIDs.Valtara, brandTypeID, shapeID);
        }

        /// <summary>
        /// The shape number string is passed to the database unchanged, with no trimming or null
        /// check here.
        /// </summary>
        public static List<ProductViewModel> GetValtaraShapeNumberProducts(string shapeNumber)
        {
            return FenreRoDatabase.GetManufacturerShapeNumberProducts(ManufacturerIDs.Valtara, shapeNumber);
        }
        #endregion Valtara Shape Products

        #region Valtara SKU Products
        public static ProductViewModel GetValtaraSKUNumberProduct(string skuNumber)
        {
            return FenreRoDatabase.GetManufacturerSKUNumberProduct(ManufacturerIDs.Valtara, skuNumber);
        }
        #endregion Valtara SKU Products

        #region Manufacturer SKUs
        /// <summary>
        /// No manufacturer is passed, so the product ID alone selects the SKUs, unlike the
        /// Valtara-prefixed lookups.
        /// </summary>
        public static List<SKUViewModel> GetManufacturerSKUs(int productID)
        {
            return FenreRoDatabase.GetManufacturerSKUs(productID);
        }          
        #endregion Manufacturer SKUs

        #region Competitor SKU Matching
        /// <summary>
        /// Reads SKU1 through SKU10 in that fixed order, one helper call each, so results keeps the
        /// input order and holds at most ten entries. skus itself must not be null, because its
        /// properties are read directly. An input with every field empty returns an empty list.
        /// </summary>
        public static List<CompetitorProductWithMatchesViewModel> SearchCompetitorSKUsForMatches(CompetitorSKUSearchDTO skus, string sessionGuid)
        {
            var results = new List<CompetitorProductWithMatchesViewModel>();

            SearchCompetitorSKUForMatches(skus.SKU1, results, sessionGuid);                       
            SearchCompetitorSKUForMatches(skus.SKU2, results, sessionGuid);                        
            SearchCompetitorSKUForMatches(skus.SKU3, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU4, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU5, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU6, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU7, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU8, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU9, results, sessionGuid);            
            SearchCompetitorSKUForMatches(skus.SKU10, results, sessionGuid);

            // Numbering is 1-based and counts only the results actually added. For example, if
            // only SKU2 and SKU7 are filled, their results get MatchNumber 1 and 2, not 2 and 7.
            // This overwrites any MatchNumber the database call set.
            int matchNumber = 0;
            results.ForEach(result =>
                { result.MatchNumber = ++matchNumber; }
                );    
            
            return results;
        }
        #endregion Competitor SKU Matching
               
        #region Distributor SKUs and Distributors
        public static DistributorViewModel GetDistributor(int distributorID)
        {
            return FenreRoDatabase.GetDistributor(distributorID);
        }

        public static List<DistributorViewModel> GetDistributors()
        {
            return FenreRoDatabase.GetDistributors();
        }

        /// <summary>
        /// Get Distributors that have "No distributor preference" added in the first position of the list
        /// </summary>
        public static List<DistributorViewModel> GetDistributorsWithNoneSelected()
        {
            // Insert at index 0 places the placeholder ahead of every database row. Its
            // DistributorID of 0 is how a selection of this entry can be told apart from a
            // distributor returned by the database.
            var distributors = FenreRoDatabase.GetDistributors();
            // Add None option
            distributors.Insert(0, new DistributorViewModel { DistributorID = 0, Name = "No distributor preference" });

            return distributors;
        }

        /// <summary>
        /// Get Distributors that have "Other / No Preferred Distributor" added in the first position of the list
        /// </summary>
        public static List<DistributorViewModel> GetDistributorsWithSelectDistributor()
        {
            // Identical to GetDistributorsWithNoneSelected except for the placeholder's label.
            // Both use ID 0, so code handling the selection treats the two placeholders the same
            // way.
            var distributors = FenreRoDatabase.GetDistributors();
            // Add None option
            distributors.Insert(0, new DistributorViewModel { DistributorID = 0, Name = "Other / No Preferred Distributor" });

            return distributors;
        }
        #endregion Distributor SKUs and Distributors

        #region Email SKU

        public static List<EmailSKUViewModel> GetEmailSKUs()
        {
            return FenreRoDatabase.GetEmailSKUs();
        }

        #endregion

        #region Product
        public static ProductViewModel GetProduct(int productID)
        {
            return FenreRoDatabase.GetProduct(productID);
        }
        #endregion Product

        #region Product Types
        public static ProductTypeViewModel GetProductType(int productTypeID)
        {
            return FenreRoDatabase.GetProductType(productTypeID);
        }
        #endregion Product Types

        #region Promotion
        public static PromotionViewModel GetPromotion(int promotionID)
        {
            return FenreRoDatabase.GetPromotion(promotionID);
        }
        #endregion Promotion

        #region Sample Requests
        /// <summary>
        /// The parameter order is distributor then product, matching the database call.
        /// </summary>
        public static List<SKUViewModel> GetDistributorSKUs(int distributorID, int productID)
        {
            return FenreRoDatabase.GetDistributorSKUs(distributorID, productID);
        }

        #endregion Sample Requests

        #region Shapes

        /// <summary>
        /// Get all shapes for the given ProductTypeID
        /// </summary>
        public static List<ShapeViewModel> GetValtaraProductTypeShapes(int productTypeID)
        {
            return FenreRoDatabase.GetManufacturerProductTypeShapes(ManufacturerIDs.Valtara, productTypeID);
        }
        #endregion Shapes

        #region Shape Products
        /// <summary>
        /// Both the product type and the shape filter the products, with Valtara fixed as the
        /// manufacturer. GetValtaraBrandTypeShapeProducts is the brand-type counterpart.
        /// </summary>
        public static List<ProductViewModel> GetValtaraProductTypeShapeProducts(int productTypeID, int shapeID)
        {
            return FenreRoDatabase.GetManufacturerProductTypeShapeProducts(ManufacturerIDs.Valtara, productTypeID, shapeID);
        }

        #endregion Shape Products

        #region Sample Request Products
        public static List<SampleRequestProductViewModel> GetMySampleRequestProducts()
        {
            return FenreRoDatabase.GetMySampleRequestProducts("");
        }
        #endregion Sample Requests

        #region Shapes

        public static ShapeViewModel GetShape(int shapeID)
        {
            return FenreRoDatabase.GetShape(shapeID);
        }

        #endregion

        #region Database Does Not Create Data Classes
        /// <summary>
        /// The table name reaches the database layer exactly as given; nothing here checks or
        /// restricts it.
        /// </summary>
        public static void ClearTable(string tablename)
        {
            FenreRoDatabase.ClearTable(tablename);                       
        }

        /// <summary>
        /// Returns the stored current data version ID that UpdateCurrentDataVersionID replaces.
        /// </summary>
        public static int GetCurrentDataVersionID()
        {
            return FenreRoDatabase.GetCurrentDataVersionID();
        }

        public static void UpdateCurrentDataVersionID(int newCurrentDataVersionID)
        {
            FenreRoDatabase.UpdateCurrentDataVersionID(newCurrentDataVersionID);
        }
        #endregion Database Does Not Create Data Classes

        #region Static Private Helper Methods
        /// <summary>
        /// Adds one database result for each SKU for which IsNotNullOrEmpty is true, and adds
        /// nothing otherwise. IsNotNullOrEmpty is an extension method, so calling it on a null
        /// string does not by itself throw. The caller's list is changed in place, which is how
        /// results accumulate across the ten calls.
        /// </summary>
        private static void SearchCompetitorSKUForMatches(string competitorSKUNumber, List<CompetitorProductWithMatchesViewModel> list, string sessionGuid)
        {
            if (competitorSKUNumber.IsNotNullOrEmpty())
                list.Add(FenreRoDatabase.SearchCompetitorSKUForMatches(competitorSKUNumber, sessionGuid));
        }
        #endregion Static Private Helper Methods
    }
}
