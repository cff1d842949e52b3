using Microsoft.AspNetCore.Components;
using BlazorApp1.Shared;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Components
{
    /// <summary>
    /// Shows one buyer as a table row of four equal columns (id, name, total spent, select button),
    /// filled from the server once the id parameter arrives.
    /// </summary>
    public class BuyerForPurchasePageComponent : ComponentBase//page component to be used for table display of buyer on the purchase page
    {
        //for inheriting component base
        protected override async System.Threading.Tasks.Task OnParametersSetAsync() {//contacts server on page load
            //http get request has to have question mark rather than slash and question mark get a bit confused otherwise the 
            //the: "nameof(id)=" + id.ToString(), part adds id after question mark 
            //apparently its neater like that instead of just inserting id.ToString() normally

            //http response for these is expectated to be buyerdetails instance
            buyer = await http.GetJsonAsync<BuyerModel>("/api/getbuyerdetails?" + nameof(id) + "=" + id.ToString());
        }
        /// <summary>
        /// Nothing is drawn until the buyer has been fetched, so the first render before the
        /// request finishes is empty, and it stays empty if the server returns null.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
			{//most of this section creates the product component but displays the data in one line as it is in a table
            if (buyer != null)
            {
                builder.AddContent(0, "    ");
                // Four inner columns at 25% each add up to the 100% outer width; adding or
                // removing a column means changing every width so they still total 100%.
                builder.OpenElement(1, "div");//the width depends on how many are on a row and thus would represent a specific table
                // The row background is rebuilt from selectioncolor on every render, so changing
                // the colour field is all it takes to repaint the row after a toggle.
                builder.AddAttribute(2, "style", "float:left;width:100%;background-color:" + selectioncolor);
                builder.AddMarkupContent(3, "\r\n        ");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "style", "float:left;width:25%;");
                builder.AddMarkupContent(6, "\r\n            ");
                builder.OpenElement(7, "p");
                builder.AddContent(8, buyer.id);
                builder.CloseElement();
                builder.AddMarkupContent(9, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(10, "\r\n        ");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "style", "float:left;width:25%;");
                builder.AddMarkupContent(13, "\r\n            ");
                builder.OpenElement(14, "p");
                builder.AddContent(15, buyer.name);
                builder.CloseElement();
                builder.AddMarkupContent(16, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(17, "\r\n        ");
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "style", "float:left;width:25%;");
                builder.AddMarkupContent(20, "\r\n            ");
                builder.OpenElement(21, "p");
                builder.AddContent(22, buyer.totalspent);
                builder.CloseElement();
                builder.AddMarkupContent(23, "\r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(24, "\r\n        ");
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "style", "float:left;width:25%;");
                builder.AddMarkupContent(27, "\r\n            ");
                builder.OpenElement(28, "p");
                builder.OpenElement(29, "button");
                // The click handler is bound through an event callback, so after SelectClicked
                // finishes the component re-renders and picks up the new colour.
                builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SelectClicked));
                builder.AddContent(31, "select");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(32, "\r\n   \r\n        ");
                builder.CloseElement();
                builder.AddMarkupContent(33, "\r\n    ");
                builder.CloseElement();
                builder.AddMarkupContent(34, "\r\n");
            }
		}
		//request parameter as gets input set by parent control to decide some aspect eg product doesnt get its id from the server,its sent in by parent control
		[Parameter]
		public string id { get; set; }//the id input value eg product selectedProduct = new Product(); the 'product' is the id input
		/// <summary>
		/// The parent gets the id paired with the new selected state, so it can add or remove that
		/// buyer without tracking toggles itself.
		/// </summary>
		[Parameter]
		public EventCallback<KeyValuePair<string, bool>> OnSelected {get; set;} //event sent back to parent
		public bool is_selected {get; set;}
		/// <summary>
		/// Flips the selection, keeps the colour in step with it, then tells the parent; the colour
		/// must be set before the await so the re-render shows the new state.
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
		/// Stays null until the lookup finishes, which is what the null check in BuildRenderTree
		/// relies on.
		/// </summary>
		private BuyerModel buyer;//the returned buyer object
        private async Task SelectClicked() {
            //event handler functions that get called use async if they need to 
            await ToggleSelection();
        }
        /// <summary>
        /// Starts as the unselected colour, which matches is_selected starting false.
        /// </summary>
        private string selectioncolor = "#ffd800";
    }
}
