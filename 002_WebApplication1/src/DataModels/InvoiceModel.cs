/*
 * Plain data shapes for an invoice and its sales lines, each line holding its own price, tax and
 * total.
 */
using System.Collections.Generic;

namespace WebApplication1.DataModels
{
    public class InvoiceModel
    {
        public string id { get; set; }
        public string description { get; set; }
        public double total { get; set; }
        /// <summary>
        /// No initializer, so this list is null until assigned.
        /// </summary>
        public List<SalesItemModel> salesitems { get; set; }
    }
    public class SalesItemModel
    {
        public string itemid { get; set; }
        public string description { get; set; }
        public double price { get; set; } = 0;
        public double tax { get; set; } = 0;
        public double total { get; set; } = 0;
    }
}
