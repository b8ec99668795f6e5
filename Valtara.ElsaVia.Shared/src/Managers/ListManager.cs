/*
 * Routes add, delete and list requests for three per-user SKU lists (email items, bur labels, bur
 * order form) and a sample-request product list to FenreRoDatabase, which holds all the state.
 * Public methods branch on MyListTypes and hand off to private per-list helpers. Each add checks
 * the database for the SKU or product first and saves only when it is absent, so repeated adds
 * leave one row. Deletes take a row ID, not a SKU or product ID. The list methods return either
 * the database view models as they are or, through the helpers, only their SKUIDs.
 */
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Data.Entities;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using System.Collections.Generic;

namespace Valtara.ElsaVia.Shared.Shared.Managers
{
    public class ListManager
    {
        /// <summary>
        /// Add a SKU to an Email or Bur Order and/or Label form. 
        /// </summary>
        public static void AddTypeSKU(int skuID, MyListTypes myListType)
        {
            // A MyListTypes value other than these three falls through every branch, so nothing is
            // added and no error is raised.
            if (myListType == MyListTypes.EmailMyItemList)
                AddEmailSKU(skuID);
            else if (myListType == MyListTypes.MyBurLabels)
                AddBurLabelSKU(skuID);
            else if (myListType == MyListTypes.MyBurOrderForm)
                AddBurOrderSKU(skuID);
        }

        public static void AddMySampleRequestProduct(int productID)
        {
            // Without this check, each call would save another row for the same productID; with
            // it, a repeated call does nothing.
            if (!FenreRoDatabase.HasSampleRequestProduct(productID))
                FenreRoDatabase.SaveItem(new MySampleRequestProduct() { ProductID = productID });
        }

        /// <summary>
        /// Delete a SKU from an Email or Bur Order and/or Label form. 
        /// </summary>
        /// <param name="id">Bur Order SKUID for emails/bur lables, or MyBurOrderFormSKU table ID for Bur Orders</param>
        public static void DeleteTypeSKU(int id, MyListTypes myListType)
        {
            // The same id goes to DeleteItem for whichever entity type the list type selects, so
            // it must be that table's row key. Unmatched list types delete nothing.
            if (myListType == MyListTypes.EmailMyItemList)
                DeleteEmailSKU(id);
            else if (myListType == MyListTypes.MyBurLabels)
                DeleteBurLabelSKU(id);
            else if (myListType == MyListTypes.MyBurOrderForm)
                DeleteBurOrderSKU(id);
        }

        public static void DeleteSampleRequestProduct(int mySampleRequestProductID)
        {
            // This takes the row's own ID, unlike AddMySampleRequestProduct, which takes a
            // productID, so callers need the ID from a fetched view model.
            FenreRoDatabase.DeleteItem<MySampleRequestProduct>(mySampleRequestProductID);
        }

        /// <summary>
        /// Gets a listed of SKUIDs
        /// </summary>
        public static List<int> GetTypeSKUList(MyListTypes myListType)
        {
            // Returns the SKUIDs alone, projected by the helpers below, for membership checks
            // rather than display.
            if (myListType == MyListTypes.EmailMyItemList)
                return GetEmailSKUList();
            else if (myListType == MyListTypes.MyBurLabels)
                return GetBurLabelSKUList();
            else if (myListType == MyListTypes.MyBurOrderForm)
                return GetBurOrderSKUList();

            // An unmatched list type yields null rather than an empty list, so callers must check
            // for null before iterating.
            return null;
        }

        /// <summary>
        /// Get the My* Email/Label/Bur Order SKUs.
        /// Note: Use of this function is designed for displaying lists of SKUs.
        /// </summary>
        public static List<SKUViewModel> GetTypeSKUs(MyListTypes myListType)
        {
            // The view models come straight from the database with no projection. An unmatched
            // type also returns null here.
            if (myListType == MyListTypes.EmailMyItemList)
                return FenreRoDatabase.GetEmailSKULists();
            else if (myListType == MyListTypes.MyBurLabels)
                return FenreRoDatabase.GetBurLabelSKUList();
            else if (myListType == MyListTypes.MyBurOrderForm)
                return FenreRoDatabase.GetBurOrderSKUList();

            return null;
        }

        public static SampleRequestProductViewModel GetMySampleRequestProduct(int productID)
        {
            return FenreRoDatabase.GetMySampleRequestProduct(productID);
        }

        public static List<SampleRequestProductViewModel> GetMySampleRequestProducts()
        {
            return FenreRoDatabase.GetMySampleRequestProducts("");
        }

        #region Label Functions
        /// <summary>
        /// Adds a SKU to a user's Bur Label List.
        /// </summary>
        private static void AddBurLabelSKU(int skuID)
        {
            // The entity is built before the duplicate check and is simply dropped if the SKU
            // already exists, so nothing is saved twice.
            var myBurLabelFormSKU = new MyBurLabelFormSKU()
            {
                SKUID = skuID
            };

            if (FenreRoDatabase.HasBurLabelSKU(skuID))
                return;

            FenreRoDatabase.SaveItem(myBurLabelFormSKU);
        }
        #endregion

        #region Bur Order Functions
        /// <summary>
        /// Add a SKU to the Bur Order List.
        /// </summary>
        private static void AddBurOrderSKU(int skuID)
        {
            // Same pattern as the label add: the row is built first, then saved only when
            // HasBurOrderSKU reports no existing entry for this SKU.
            var myBurOrderSKU = new MyBurOrderFormSKU()
            {
                SKUID = skuID
            };

            if (FenreRoDatabase.HasBurOrderSKU(skuID))
                return;

            FenreRoDatabase.SaveItem(myBurOrderSKU);
        }
        #endregion

        #region Email Functions
        /// <summary>
        /// Add a SKU to the Email List.
        /// </summary>
        private static void AddEmailSKU(int skuID)
        {
            // Same pattern again, guarded by HasEmailSKU, so adding an SKU that is already on the
            // email list leaves it unchanged.
            var myEmailSKU = new MyEmailSKU()
            {
                SKUID = skuID
            };

            if (FenreRoDatabase.HasEmailSKU(skuID))
                return;

            FenreRoDatabase.SaveItem(myEmailSKU);
        }
        #endregion

        #region Remove Bur Lable functions
        private static void DeleteBurLabelSKU(int myBurLabelFormSKUID)
        {
            FenreRoDatabase.DeleteItem<MyBurLabelFormSKU>(myBurLabelFormSKUID);
        }
        #endregion

        #region Remove Bur Order Functions
        private static void DeleteBurOrderSKU(int myBurOrderSKUID)
        {
            FenreRoDatabase.DeleteItem<MyBurOrderFormSKU>(myBurOrderSKUID);
        }
        #endregion

        #region Remove Email Functions
        private static void DeleteEmailSKU(int myEmailSKUID)
        {
            FenreRoDatabase.DeleteItem<MyEmailSKU>(myEmailSKUID);
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Projects each row's SKUID in the order the database returns them. An empty list gives an
        /// empty result, not null.
        /// </summary>
        private static List<int> GetBurLabelSKUList()
        {
            var myList = FenreRoDatabase.GetBurLabelSKUList();

            var skuIDList = new List<int>();
            foreach (var sku in myList)
                skuIDList.Add(sku.SKUID);

            return skuIDList;
        }

        /// <summary>
        /// Same projection over the bur order rows, for example rows with SKUIDs 7 and 12 give the
        /// list [7, 12].
        /// </summary>
        private static List<int> GetBurOrderSKUList()
        {
            var myList = FenreRoDatabase.GetBurOrderSKUList();

            var skuIDList = new List<int>();
            foreach (var sku in myList)
                skuIDList.Add(sku.SKUID);

            return skuIDList;
        }

        /// <summary>
        /// Same projection over the email rows, which are fetched through GetEmailSKULists.
        /// </summary>
        private static List<int> GetEmailSKUList()
        {
            var myList = FenreRoDatabase.GetEmailSKULists();

            var skuIDList = new List<int>();
            foreach (var sku in myList)
                skuIDList.Add(sku.SKUID);

            return skuIDList;
        }
        #endregion

    }
}
