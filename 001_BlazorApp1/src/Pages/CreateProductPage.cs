/*
 * Renders a form at /createproductpage whose four fields are bound to one pending product, then
 * hands that product to the product service when the button is clicked. Each field's onchange
 * binder writes the converted input back into the pending object, so it is filled in place before
 * insertion. On success the page swaps in a fresh object with a new Guid, which empties the form
 * on the next render; on failure the same object and its entered values are kept.
 */
using System;
using System.Threading.Tasks;
using BlazorApp1.Data;
using BlazorApp1.DataModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorApp1.Pages
{
    [Layout(typeof(BlazorApp1.Shared.MainLayout))]
    [Route("/createproductpage")]
    public class CreateProductPage : ComponentBase
    {
        [Inject]
        private ProductManagementService productmanagement { get; set; }

        private string result;

        /// <summary>
        /// Given a Guid up front so the id exists before any field is filled in; the other
        /// properties start null or zero.
        /// </summary>
        private ProductModel producttoinsert = new ProductModel
        {
            id = Guid.NewGuid()
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants so the renderer's diff can match frames between
            // renders; they must stay unique and in order within this method.
            builder.AddMarkupContent(0, "<p>title</p>\r\n");
            builder.OpenElement(1, "p");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "value", BindConverter.FormatValue(producttoinsert.title));
            builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => producttoinsert.title = value, producttoinsert.title));
            // Tells the renderer that the browser changes value itself, so the renderer's stored
            // copy stays in step and no redundant DOM update is sent.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n");

            builder.AddMarkupContent(6, "<p>seller name</p>\r\n");
            builder.OpenElement(7, "p");
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "value", BindConverter.FormatValue(producttoinsert.sellername));
            builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => producttoinsert.sellername = value, producttoinsert.sellername));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n");

            builder.AddMarkupContent(12, "<p>description</p>\r\n");
            builder.OpenElement(13, "p");
            builder.OpenElement(14, "textarea");
            builder.AddAttribute(15, "value", BindConverter.FormatValue(producttoinsert.description));
            builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => producttoinsert.description = value, producttoinsert.description));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");

            builder.AddMarkupContent(18, "<p>value</p>\r\n");
            builder.OpenElement(19, "p");
            builder.OpenElement(20, "input");
            builder.AddAttribute(21, "value", BindConverter.FormatValue(producttoinsert.value));
            // Bound as decimal, so the binder parses the input text into a number before the
            // assignment runs.
            builder.AddAttribute(22, "onchange", EventCallback.Factory.CreateBinder(this, (decimal value) => producttoinsert.value = value, producttoinsert.value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(23, " \r\n");

            builder.OpenElement(24, "p");
            builder.OpenElement(25, "button");
            // Created with this component as receiver, so the page re-renders once
            // InsertNewProduct's task completes.
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, InsertNewProduct));
            builder.AddContent(27, "Insert a product");
            builder.CloseElement();
            builder.CloseElement();
        }

        private async Task InsertNewProduct()
        {
            // The service stores this object by reference, so replacing it below keeps later
            // typing from changing the stored product.
            if (await productmanagement.CreateProductAsync(producttoinsert))
            {
                result = $"product created";
                this.producttoinsert = new ProductModel
                {
                    id = Guid.NewGuid()
                };
            }
            else
            {
                // The pending object is kept, so the entered values remain for another attempt.
                result = $"failed to create";
            }
        }

    }
}
