/*
 * Renders a form with one text box for a buyer's name and a Create button, and posts the buyer
 * being edited to the server as JSON. The buyer starts with a fresh GUID id. On a true reply the
 * page swaps in a new blank buyer with a new id, so each submission carries its own id. On a false
 * reply it shows a browser alert and keeps what was entered.
 */
using BlazorApp1.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Pages
{
    [Layout(typeof(BlazorApp1.Client.Shared.MainLayout))]
    [Route("/createbuyerpage")]
    public class CreateBuyerPage : ComponentBase
    {
        [Inject]
        private IJSRuntime js { get; set; }
        [Inject]
        private System.Net.Http.HttpClient http { get; set; }
        private BuyerModel currentbuyer = new BuyerModel() { id = Guid.NewGuid().ToString() };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<p>name</p>\r\n");
            builder.OpenElement(1, "p");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "value", BindConverter.FormatValue(currentbuyer.name));
            // On change, the binder writes the typed string into currentbuyer.name.
            // SetUpdatesAttributeName tells the renderer that this handler is what updates the
            // value attribute.
            builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, __value => this.currentbuyer.name = __value, currentbuyer.name));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(5, " \r\n");
            builder.OpenElement(6, "p");
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Create));
            builder.AddContent(9, "Create");
            builder.CloseElement();
            builder.CloseElement();
        }

        private async System.Threading.Tasks.Task Create()
        {

            if (await http.PostJsonAsync<bool>("/api/createbuyer", currentbuyer))
            {
                currentbuyer = new BuyerModel() { id = Guid.NewGuid().ToString() };

            }
            else
            {

                await js.InvokeAsync<object>(
                  "alert", "Something went wrong");
            }
        }

    }
}
