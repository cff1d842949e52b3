/*
 * Renders a form for a product's name, description and value, posts the product as JSON, and lists
 * existing product ids below it, one ProductComponent per id. The list is fetched only in
 * OnInitializedAsync, so a product submitted here is not added to it. A successful submit resets
 * the form to a new product with a fresh GUID id and available set to true. Deleting a row asks
 * the server to remove that id. If the server answers true, the id is dropped from the local list
 * and the page rerenders without that row.
 */
using BlazorApp1.Client.Components;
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
    [Layout(typeof(BlazorApp1.Client.Shared.MainLayout))]
    [Route("/createproductpage")]
    public class CreateProductPage : ComponentBase
    {
        [Inject]
        private IJSRuntime js { get; set; }
        [Inject]
        private System.Net.Http.HttpClient http { get; set; }
        /// <summary>
        /// The product being edited; each new one starts with a GUID id and available = true, both
        /// here and after every successful submit.
        /// </summary>
        private ProductModel currentproduct = new ProductModel() { id = Guid.NewGuid().ToString(), available = true };
        /// <summary>
        /// Product ids from the server; null until OnInitializedAsync completes, which is why
        /// BuildRenderTree checks it before drawing rows.
        /// </summary>
        List<string> products;
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<p>name</p>\r\n");
            builder.OpenElement(1, "p");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "value", BindConverter.FormatValue(currentproduct.name));
            builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, __value => currentproduct.name = __value, currentproduct.name));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n");
            builder.AddMarkupContent(6, "<p>description</p>\r\n");
            builder.OpenElement(7, "p");
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "value", BindConverter.FormatValue(currentproduct.description));
            builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, __value => currentproduct.description = __value, currentproduct.description));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n");
            builder.AddMarkupContent(12, "<p>value</p>\r\n");
            builder.OpenElement(13, "p");
            builder.OpenElement(14, "input");
            builder.AddAttribute(15, "value", BindConverter.FormatValue(currentproduct.value));
            builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, __value => currentproduct.value = __value, currentproduct.value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");
            builder.OpenElement(18, "p");
            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SubmitProduct));
            builder.AddContent(21, "Submit");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(22, "\r\n");
            builder.AddMarkupContent(23, "<p>----</p>\r\n");
            builder.AddMarkupContent(24, "<p>Products</p>\r\n\r\n");
            if (products != null)
            {
                foreach (var x in products)
                {
                    builder.AddContent(25, "        ");
                    builder.OpenComponent<ProductComponent>(26);
                    builder.AddAttribute(27, "id", RuntimeHelpers.TypeCheck<System.String>(x));
                    // Every row gets the same Remove callback; whatever string a row passes to
                    // OnDelete becomes Remove's id argument.
                    builder.AddAttribute(28, "OnDelete", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, Remove)));
                    // SetKey ties each ProductComponent to its id. When Remove drops an id, the
                    // renderer removes that exact instance instead of reusing a neighbour's
                    // component with shifted parameters.
                    builder.SetKey(x);
                    builder.CloseComponent();
                    builder.AddMarkupContent(29, "\r\n");

                }
            }
        }
        /// <summary>
        /// Runs once when the component is first initialized; after the awaited request completes
        /// the framework renders again, now with the rows.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            products = await http.GetJsonAsync<List<string>>("/api/getproductlist");
        }
        private async System.Threading.Tasks.Task SubmitProduct()
        {
            // A false reply and any exception thrown by the request or by reading its reply both
            // end in an alert; the form keeps its values in either case.
            try
            {
                if (await http.PostJsonAsync<bool>("/api/createproduct", currentproduct))
                {
                    currentproduct = new ProductModel() { id = Guid.NewGuid().ToString(), available = true };
                }
                else
                {

                    await js.InvokeAsync<object>(
                      "alert", "Something went wrong");
                }
            }
            catch (Exception e)
            {
                await js.InvokeAsync<object>(
                      "alert", e.Message);
            }
        }
        private async Task Remove(string id)
        {
            // The id is appended to the query string as given. The local list changes only when
            // the server answers true; otherwise the row stays.
            bool removed = await http.GetJsonAsync<bool>("/api/removeproduct?id=" + id);
            if (removed)
            {
                products.Remove(id);
            }
        }

    }
}
