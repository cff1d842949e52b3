/*
 * Adds, lists and removes products in the single static list, handing each result back as an
 * already-completed Task; add and remove report false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BlazorApp1.DataModels;

namespace BlazorApp1.Data
{
    public class ProductManagementService
    {

        public Task<bool> CreateProductAsync(ProductModel pmodel)
        {
            try
            {
                FakeDatabase.products.Add(pmodel);
                return Task.FromResult(true);
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }
        }

        public Task<List<ProductModel>> GetAllProductsAsync()
        {
            return Task.FromResult(FakeDatabase.products);
        }


        public Task<bool> DeleteProductAsync(Guid id)
        {
            try
            {
                // An id with no match makes the [0] index throw, so the call returns false; with
                // duplicate ids only the first match is removed.
                FakeDatabase.products.Remove(
                    FakeDatabase.products.Where(x => x.id == id).ToArray()[0]);
                return Task.FromResult(true);
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }
        }

    }
}
