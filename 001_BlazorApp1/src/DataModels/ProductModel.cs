/*
 * Holds one product record: a Guid id, matched on deletion, three strings and a decimal value.
 */
using System;
namespace BlazorApp1.DataModels
{
    public class ProductModel
    {
        public Guid id { get; set; }
        public string title { get; set; }
        public string sellername { get; set; }
        public string description { get; set; }
        public decimal value { get; set; }
        
    }
}
