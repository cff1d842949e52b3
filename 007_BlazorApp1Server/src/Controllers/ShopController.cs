/*
 * Exposes the in-memory shop over HTTP. Each POST binds a JSON body, and each lookup binds the id
 * from the query string. Each action returns whatever the matching Shop method yields. Creating a
 * buyer or product answers false when that id is already stored. Creating a purchase always
 * answers true. Lookups of an unknown id return null, which MVC sends as 204 No Content.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using BlazorApp1.Server.DataLogic;
using BlazorApp1.Shared;

namespace BlazorApp1.Server.Controllers
{
    /// <summary>
    /// this controller provides the buyers, products and purchases that the client pages call for
    /// </summary>
    public class ShopController : Controller
    {
        [Route("/api/createbuyer")]
        [HttpPost]
        public async Task<bool> CreateBuyer([FromBody] BuyerModel buyer)
        {
            return await Shop.CreateBuyer(buyer);
        }

        [Route("/api/getbuyerlist")]
        [HttpGet]
        public async Task<List<string>> GetBuyerList()
        {
            return await Shop.RetrieveBuyerList();
        }

        [Route("/api/getbuyerdetails")]
        [HttpGet]
        public async Task<BuyerModel> GetBuyerDetails(string id)
        {
            // totalspent is computed on each call from stored purchases, so it changes after every
            // new purchase by this buyer.
            return await Shop.RetrieveBuyerDetails(id);
        }

        [Route("/api/createproduct")]
        [HttpPost]
        public async Task<bool> CreateProduct([FromBody] ProductModel product)
        {
            return await Shop.CreateProduct(product);
        }

        /// <summary>
        /// Only available products are listed: a removed product disappears here, but
        /// GetProductDetails still finds it.
        /// </summary>
        [Route("/api/getproductlist")]
        [HttpGet]
        public async Task<List<string>> GetProductList()
        {
            return await Shop.RetrieveProductList();
        }

        [Route("/api/getproductdetails")]
        [HttpGet]
        public async Task<ProductModel> GetProductDetails(string id)
        {
            return await Shop.RetrieveProductDetails(id);
        }

        /// <summary>
        /// Although this is a GET, it changes the store: an available product is marked not
        /// available, and false comes back if no available product has that id.
        /// </summary>
        [Route("/api/removeproduct")]
        [HttpGet]
        public async Task<bool> RemoveProduct(string id)
        {
            return await Shop.RemoveProduct(id);
        }

        [Route("/api/createpurchase")]
        [HttpPost]
        public async Task<bool> CreatePurchase([FromBody] PurchaseModel purchase)
        {
            return await Shop.CreatePurchase(purchase);
        }

        [Route("/api/getpurchaselist")]
        [HttpGet]
        public async Task<List<PurchaseModel>> GetPurchaseList()
        {
            return await Shop.RetrievePurchaseList();
        }
    }
}
