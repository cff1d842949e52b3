/*
 * Lists every stored product in a table at /viewproductspage, with a Delete button on each row.
 * OnInitializedAsync loads the list once; until it completes, products is null and only the empty
 * table renders. The list held here is the service's live list, so a deletion shows up when the
 * page next renders.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BlazorApp1.Data;
using BlazorApp1.DataModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorApp1.Pages
{
    [Layout(typeof(BlazorApp1.Shared.MainLayout))]
    [Route("/viewproductspage")]
    public class ViewProductsPage : ComponentBase
    {
        [Inject]
        private ProductManagementService productmanagement { get; set; }

        private List<ProductModel> products;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddMarkupContent(1, "\r\n    ");
            builder.OpenElement(2, "tbody");
            builder.AddMarkupContent(3, "\r\n\r\n\r\n");
            // Null only before OnInitializedAsync finishes; an empty list renders just the bare
            // table.
            if (products != null)
            {
                foreach (var item in products)
                {
                    // Repeating the same sequence numbers on each iteration is expected in a loop;
                    // without keys, the diff matches rows by position.
                    builder.AddContent(4, "        ");
                    builder.OpenElement(5, "tr");
                    builder.AddMarkupContent(6, "\r\n            ");
                    builder.OpenElement(7, "td");
                    builder.AddContent(8, item.id);
                    builder.CloseElement();
                    builder.AddMarkupContent(9, "\r\n            ");
                    builder.OpenElement(10, "td");
                    builder.AddContent(11, item.title);
                    builder.CloseElement();
                    builder.AddMarkupContent(12, "\r\n            ");
                    builder.OpenElement(13, "td");
                    builder.AddContent(14, item.description);
                    builder.CloseElement();
                    builder.AddMarkupContent(15, "\r\n            ");
                    builder.OpenElement(16, "td");
                    builder.AddContent(17, item.sellername);
                    builder.CloseElement();
                    builder.AddMarkupContent(18, "\r\n            ");
                    builder.OpenElement(19, "td");
                    builder.AddContent(20, item.value);
                    builder.CloseElement();
                    builder.AddMarkupContent(21, "\r\n            ");
                    builder.OpenElement(22, "td");
                    builder.OpenElement(23, "button");
                    // The lambda captures this iteration's item, so each button deletes its own
                    // id, and the event callback re-renders the page afterward.
                    builder.AddAttribute(24, "onclick", EventCallback.Factory.Create(this, () => Delete(item.id)));
                    builder.AddContent(25, "Delete");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(26, "\r\n        ");
                    builder.CloseElement();
                    builder.AddMarkupContent(27, "\r\n");
                }
            }
            builder.AddContent(28, "    ");
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n");
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // Holds the reference to the shared list rather than a copy, so rows reflect later
            // adds and deletes when the page re-renders.
            products = await productmanagement.GetAllProductsAsync();
        }

        private async Task Delete(Guid id)
        {
            // A false result, such as an id no longer present, leaves the list and the table
            // unchanged.
            await productmanagement.DeleteProductAsync(id);
        }

    }
}
