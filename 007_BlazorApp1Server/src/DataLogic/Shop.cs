using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BlazorApp1.Shared;
using System.Linq;

namespace BlazorApp1.Server.DataLogic
{
    public class Shop
    {

        /// <summary>
        /// In-memory store shared by every request; the lists start empty and live until the
        /// process stops. Requests run at the same time, so every method holds StoreLock.
        /// </summary>
        private static List<BuyerModel> BuyersList = new List<BuyerModel>();
        private static List<ProductModel> ProductsList = new List<ProductModel>();
        private static List<PurchaseModel> PurchasesList = new List<PurchaseModel>();
        private static readonly object StoreLock = new object();


        /// <summary>
        /// Stores the buyer unless its id is stored already
        /// </summary>
        public static Task<bool> CreateBuyer(BuyerModel buyer)
        {
            lock (StoreLock)
            {
                if (BuyersList.Any(x => x.id == buyer.id))
                    return Task.FromResult(false);

                BuyersList.Add(buyer);
                return Task.FromResult(true);
            }
        }

        public static Task<List<string>> RetrieveBuyerList()
        {
            lock (StoreLock)
                return Task.FromResult(BuyersList.Select(x => x.id).ToList());
        }

        /// <summary>
        /// The buyer, with totalspent summed over the products of the buyer's purchases; removed
        /// products still count.
        /// </summary>
        public static Task<BuyerModel> RetrieveBuyerDetails(string id)
        {
            lock (StoreLock)
            {
                var dbrec = BuyersList.FirstOrDefault(x => x.id == id);
                if (dbrec == null)
                    return Task.FromResult<BuyerModel>(null);

                var totalspent = PurchasesList.Where(x => x.buyer == id)
                    .SelectMany(x => x.products)
                    .Sum(productid => ProductsList.Where(p => p.id == productid).Sum(p => p.value));

                return Task.FromResult(new BuyerModel() { id = dbrec.id, name = dbrec.name, totalspent = totalspent });
            }
        }

        /// <summary>
        /// Stores the product unless its id is stored already
        /// </summary>
        public static Task<bool> CreateProduct(ProductModel product)
        {
            lock (StoreLock)
            {
                if (ProductsList.Any(x => x.id == product.id))
                    return Task.FromResult(false);

                ProductsList.Add(product);
                return Task.FromResult(true);
            }
        }

        /// <summary>
        /// Ids of the available products only
        /// </summary>
        public static Task<List<string>> RetrieveProductList()
        {
            lock (StoreLock)
                return Task.FromResult(ProductsList.Where(x => x.available).Select(x => x.id).ToList());
        }

        public static Task<ProductModel> RetrieveProductDetails(string id)
        {
            lock (StoreLock)
                return Task.FromResult(ProductsList.FirstOrDefault(x => x.id == id));
        }

        /// <summary>
        /// Marks an available product as not available; it stays stored for the purchases that
        /// name it.
        /// </summary>
        public static Task<bool> RemoveProduct(string id)
        {
            lock (StoreLock)
            {
                var dbrec = ProductsList.FirstOrDefault(x => x.id == id && x.available);
                if (dbrec == null)
                    return Task.FromResult(false);

                dbrec.available = false;
                return Task.FromResult(true);
            }
        }

        public static Task<bool> CreatePurchase(PurchaseModel purchase)
        {
            lock (StoreLock)
                PurchasesList.Add(purchase);
            return Task.FromResult(true);
        }

        /// <summary>
        /// A copy, since the reply is written after the lock is let go
        /// </summary>
        public static Task<List<PurchaseModel>> RetrievePurchaseList()
        {
            lock (StoreLock)
                return Task.FromResult(PurchasesList.ToList());
        }

    }
}
