/*
 * Builds a purchase from one selected buyer and any number of selected products, shown in three
 * side-by-side columns. The buyer and product lists start empty and are filled only when the user
 * presses their Refresh buttons. Each id gets a row component whose OnSelected callback reports
 * that id with true or false. BuyerCheckselected keeps a single buyer_selected, while
 * ProductCheckselected keeps products_selected as a list. SubmitPurchase packs the current
 * selections, a new GUID id and the current UTC time into a PurchaseModel and posts it as JSON.
 */
using BlazorApp1.Client.Components;
using BlazorApp1.Client.Shared;
using BlazorApp1.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Pages
{
    [Layout(typeof(MainLayout))]
    [Route("/createpurchasepage")]
    public class CreatePurchasePage : ComponentBase
    {
        [Inject]
        private System.Net.Http.HttpClient http { get; set; }
        [Inject]
        private IJSRuntime js { get; set; }
        /// <summary>
        /// These lists start empty rather than null, so BuildRenderTree can test Count and show the
        /// "No buyers found" text before the first refresh.
        /// </summary>
        List<string> buyers = new List<string>();
        List<string> products = new List<string>();
        /// <summary>
        /// Null when no buyer is chosen; only BuyerCheckselected sets or clears it.
        /// </summary>
        string buyer_selected;
        /// <summary>
        /// Holds product ids in the order they were reported as checked.
        /// </summary>
        List<string> products_selected = new List<string>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "float:left;width:33%;");
            builder.AddMarkupContent(2, "\r\n");
            // Chooses between one row per buyer and a placeholder paragraph; a refresh that
            // returns an empty list shows the placeholder again.
            if (buyers.Count != 0)
            {
                foreach (var buyer in buyers)
                {
                    builder.AddContent(3, "            ");
                    builder.OpenComponent<BuyerForPurchasePageComponent>(4);
                    builder.AddAttribute(5, "id", RuntimeHelpers.TypeCheck<System.String>(buyer));
                    // All buyer rows share BuyerCheckselected; the KeyValuePair each row raises is
                    // read as an id plus a selected flag.
                    builder.AddAttribute(6, "OnSelected", RuntimeHelpers.TypeCheck<EventCallback<KeyValuePair<string, bool>>>(EventCallback.Factory.Create<System.Collections.Generic.KeyValuePair<string, bool>>(this, BuyerCheckselected)));
                    builder.CloseComponent();
                    builder.AddMarkupContent(7, "\r\n");
                    
                }

            }
            else
            {
                builder.AddContent(8, "            ");
                builder.AddMarkupContent(9, "<p>No buyers found</p>\r\n");
            }
            builder.AddMarkupContent(10, "       \r\n        ");
            builder.OpenElement(11, "p");
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RefreshBuyers));
            builder.AddContent(14, "Refresh buyers");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n    ");
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n    ");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "style", "float:left;width:33%;");
            builder.AddMarkupContent(19, "\r\n");
            if (products.Count != 0)
            {
                foreach (var product in products)
                {
                    builder.AddContent(20, "                ");
                    builder.OpenComponent<ProductForPurchasePageComponent>(21);
                    builder.AddAttribute(22, "id", RuntimeHelpers.TypeCheck<string>(product));
                    builder.AddAttribute(23, "OnSelected", RuntimeHelpers.TypeCheck<EventCallback<KeyValuePair<string, bool>>>(EventCallback.Factory.Create<System.Collections.Generic.KeyValuePair<string, bool>>(this, ProductCheckselected)));
                    builder.CloseComponent();
                    builder.AddMarkupContent(24, "\r\n");
                }

            }
            else
            {
                builder.AddContent(25, "            ");
                builder.AddMarkupContent(26, "<p>No products found</p>\r\n");
            }
            builder.AddMarkupContent(27, "\r\n        ");
            builder.OpenElement(28, "p");
            builder.OpenElement(29, "button");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RefreshProducts));
            builder.AddContent(31, "Refresh products");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n    ");
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n");
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "style", "float:left;width:33%;");
            builder.AddMarkupContent(36, "\r\n ");
            builder.OpenElement(37, "button");
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SubmitPurchase));
            builder.AddContent(39, "Create purchase");
            builder.CloseElement();
            builder.AddMarkupContent(40, "\r\n    \r\n");
            builder.CloseElement();
        }
        /// <summary>
        /// True makes that buyer the chosen one; false unselects it if it is the chosen one.
        /// </summary>
        void BuyerCheckselected(System.Collections.Generic.KeyValuePair<string, bool> arg)
        {
            if (arg.Value)
                buyer_selected = arg.Key;
            else if (buyer_selected == arg.Key)
                buyer_selected = null;
        }
        /// <summary>
        /// Unlike the buyer handler, this one lets several products be selected at once; the list
        /// mirrors the true and false reports received.
        /// </summary>
        void ProductCheckselected(System.Collections.Generic.KeyValuePair<string, bool> arg)
        {
            if (arg.Value)
            {
                // Add appends without checking for the id, so two true reports for one product
                // leave it listed twice.
                products_selected.Add(arg.Key);
            }
            else
            {
                // Remove deletes only the first matching id and does nothing if the id was never
                // added.
                products_selected.Remove(arg.Key);
            }
        }
        private async System.Threading.Tasks.Task RefreshBuyers()
        {
            // Emptied first, so the rows are made anew and fetch each buyer's current total spent.
            buyers = new List<string>();
            // The path has no leading slash, unlike the other requests, so it resolves relative to
            // the HttpClient's base address path.
            buyers = await http.GetJsonAsync<List<string>>("api/getbuyerlist");
        }

        private async System.Threading.Tasks.Task RefreshProducts()
        {
            // Replaces the list with the server's reply; the new list drives the middle column on
            // the next render.
            products = await http.GetJsonAsync<List<string>>("api/getproductlist");
        }
        private async System.Threading.Tasks.Task SubmitPurchase()
        {
            // products_selected is passed as the same list instance, so the model and the page
            // share it; buyer is null when no buyer is chosen.
            PurchaseModel tempobj = new PurchaseModel() { id = Guid.NewGuid().ToString(), datecreated = DateTime.UtcNow, buyer = buyer_selected, products = products_selected };
            try
            {
                // A refusal or an exception is shown in an alert; the selections remain as they
                // were afterwards.
                if (await http.PostJsonAsync<bool>("/api/createpurchase", tempobj))
                {
                    
                }
                else
                {
                    await js.InvokeAsync<object>("alert", "Something went wrong");
                }
            }
            catch (Exception e)
            {
                await js.InvokeAsync<object>("alert", e.Message);
            }
        }
    }
}
