/*
 * Fetches all purchases from the server once, when the component initializes, and renders one
 * PurchaseComponent per purchase. While the request is pending, purchases is null and only the
 * trailing markup renders. After the request completes, the framework renders again with the rows.
 */
using BlazorApp1.Client.Components;
using BlazorApp1.Client.Shared;
using BlazorApp1.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Pages
{
    [Layout(typeof(MainLayout))]
    public class PurchaseLookupPage : ComponentBase
    {
        [Inject]
        private System.Net.Http.HttpClient http { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync finishes and never reloaded afterwards, so new purchases
        /// appear only when the component is created again.
        /// </summary>
        private List<PurchaseModel> purchases;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (purchases != null)
            {
                foreach (var x in purchases)
                {
                    builder.AddContent(0, "        ");
                    // Each row receives id, buyer, creation time and the purchase's product ids.
                    builder.OpenComponent<PurchaseComponent>(1);
                    builder.AddAttribute(2, "id", RuntimeHelpers.TypeCheck<string>(x.id));
                    builder.AddAttribute(3, "buyer", RuntimeHelpers.TypeCheck<string>(x.buyer));
                    builder.AddAttribute(4, "datecreated", RuntimeHelpers.TypeCheck<DateTime>(x.datecreated));
                    // The row receives the purchase's own product list instance, not a copy.
                    builder.AddAttribute(5, "productsparam", RuntimeHelpers.TypeCheck<List<string>>(x.products));
                    builder.CloseComponent();
                    builder.AddMarkupContent(6, "\r\n");
                }
            }
            builder.AddMarkupContent(7, "\r\n}\r\n");
        }

        protected override async Task OnInitializedAsync()
        {
            purchases = await http.GetJsonAsync<List<PurchaseModel>>("/api/getpurchaselist");
        }
    }
}
