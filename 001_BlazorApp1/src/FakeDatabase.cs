/*
 * Keeps products in one static in-memory list shared by every caller.
 */
using BlazorApp1.DataModels;
using System.Collections.Generic;

namespace BlazorApp1
{

    public class FakeDatabase
    {
        public static List<ProductModel> products = new List<ProductModel>();  

    }
}
