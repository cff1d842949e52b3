using Microsoft.AspNetCore.Components;
using BlazorApp1.Shared;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Components
{
    /// <summary>
    /// Shows one product as a table row of five equal columns (id, name, description, value, select
    /// button), with a background colour that marks whether it is selected.
    /// </summary>
    public class ProductForPurchasePageComponent : ComponentBase//page component to be used for table display of products ont the purchase page
    {
        //for inheriting component base
        protected override async System.Threading.Tasks.Task OnParametersSetAsync() {//contacts server on page load
            //http get request has to have question mark rather than slash and question mark get a bit confused otherwise the 
            //the: "nameof(id)=" + id.ToString(), part adds id after question mark 
            //apparently its neater like that instead of just inserting id.ToString() normally

            //http response for these is expectated to be productdetails instance
            product = await http.GetJsonAsync<ProductModel>("/api/getproductdetails?" + nameof(id) + "=" + id.ToString());
        }
        /// <summary>
        /// Nothing is rendered until the product has been fetched, so the row appears only after
        /// the server responds.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
			{//most of this section creates the product component but displays the data in one line as it is in a table
            if (product != null)
            {
                builder.AddContent(0, "    ");
                // Five inner columns at 20% each fill the 100% outer row; a column change needs
                // every width adjusted to keep the total at 100%.
                builder.OpenElement(1, "div");//the width depends on how many are on a row and thus would represent a specific table
                // Redrawn from selectioncolor each render, so a toggle repaints the row without
                // any other state.
                builder.AddAttribute(2, "style", "float:left;width:100%;background-color:" + selectioncolor);
                builder.AddMarkupContent(3, "\r\n        ");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "style", "float:left;width:20%;");
                builder.AddMarkupContent(6, "\r\n            ");
                builder.OpenElement(7, "p");
                builder.AddContent(8, product.id);
                builder.CloseElement();
                builder.AddMarkupContent(9, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(10, "\r\n        ");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "style", "float:left;width:20%;");
                builder.AddMarkupContent(13, "\r\n            ");
                builder.OpenElement(14, "p");
                builder.AddContent(15, product.name);
                builder.CloseElement();
                builder.AddMarkupContent(16, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(17, "\r\n        ");
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "style", "float:left;width:20%;");
                builder.AddMarkupContent(20, "\r\n            ");
                builder.OpenElement(21, "p");
                builder.AddContent(22, product.description);
                builder.CloseElement();
                builder.AddMarkupContent(23, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(24, "\r\n        ");
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "style", "float:left;width:20%;");
                builder.AddMarkupContent(27, "\r\n            ");
                builder.OpenElement(28, "p");
                builder.AddContent(29, product.value);
                builder.CloseElement();
                builder.AddMarkupContent(30, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(31, "\r\n        ");
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "style", "float:left;width:20%;");
                builder.AddMarkupContent(34, "\r\n            ");
                builder.OpenElement(35, "p");
                builder.OpenElement(36, "button");
                // Bound through an event callback so the component re-renders after the selection
                // toggles.
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SelectClicked));
                builder.AddContent(38, "select");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(39, "\r\n\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(40, "\r\n    ");
                builder.CloseElement();
                builder.AddMarkupContent(41, "\r\n");
            }
		}
		//request parameter as gets input set by parent control to decide some aspect eg product doesnt get its id from the server,its sent in by parent control
		[Parameter]
		public string id { get; set; }//the id input value eg product selectedProduct = new Product(); the 'product' is the id input
		/// <summary>
		/// Sends the id together with the new selected state, so the parent can keep its own set of
		/// chosen products in step.
		/// </summary>
		[Parameter]
		public EventCallback<KeyValuePair<string, bool>> OnSelected {get; set;} //event sent back to parent
		public bool is_selected {get; set;}
		/// <summary>
		/// Flips the flag, sets the matching colour, then raises OnSelected; the order keeps the
		/// colour and the reported state the same.
		/// </summary>
		private async Task ToggleSelection() {
			is_selected = !is_selected;
			selectioncolor = is_selected ? "#4cff00" : "#ffd800";
			await OnSelected.InvokeAsync(new KeyValuePair<string, bool>(id, is_selected));//send back original id and selection
		}
		//notes---------
		/*page normally expects returned doc in the root folder, hence in this case on the client,we ahve an extra
		folder that isnt acknowledged by the page, therefore we set the base url in index.cshtml and inject the variable
		into here so we dont need to rewrite this reference for each page that uses this feature,its simpler that way*/
		[Inject]
        HttpClient http { get; set;}//this is registered services.addscoped
		/// <summary>
		/// Null until the lookup finishes, which the render guard depends on.
		/// </summary>
		private ProductModel product;//the returned product object
        private async Task SelectClicked() {
            //event handler functions that get called use async if they need to 
            await ToggleSelection();
        }
		/// <summary>
		/// Unselected colour, matching is_selected starting false.
		/// </summary>
		private string selectioncolor = "#ffd800";
    }
}
