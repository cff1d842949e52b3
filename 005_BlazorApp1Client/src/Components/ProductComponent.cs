using Microsoft.AspNetCore.Components;
using BlazorApp1.Shared;
using System.Net.Http;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Components
{
    /// <summary>
    /// Shows one product's id, title, description and value with a delete button, fetched from the
    /// server by the id parameter.
    /// </summary>
    public class ProductComponent : ComponentBase//page component to be used for display on the main page for products
    {
        //for inheriting component base
        protected override async Task OnParametersSetAsync() {//contacts server on page load
            //http get request has to have question mark rather than slash and question mark get a bit confused otherwise the 
            //the: "nameof(id)=" + id.ToString(), part adds id after question mark 
            //apparently its neater like that instead of just inserting id.ToString() normally

            //http response for these is expectated to be productdetails instance
            product = await http.GetJsonAsync<ProductModel>("/api/getproductdetails?" + nameof(id) + "=" + id);
        }
        /// <summary>
        /// Renders nothing while the product is still null, so the fields only appear after the
        /// lookup has returned.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
		{
            // Every sequence number inside this block is fixed, which lets the renderer diff the
            // fields between renders; keep them unique and in order if fields are added.
            if (product != null) {
                builder.AddContent(0, "    ");
                builder.OpenElement(1, "p");
                builder.AddContent(2, "id: ");
                builder.AddContent(3, product.id);
                builder.CloseElement();
                builder.AddMarkupContent(4, "\r\n    ");
                builder.OpenElement(5, "p");
                builder.AddContent(6, "title: ");
                builder.AddContent(7, product.name);
                builder.CloseElement();
                builder.AddMarkupContent(8, "\r\n    ");
                builder.OpenElement(9, "p");
                builder.AddContent(10, "description: ");
                builder.AddContent(11, product.description);
                builder.CloseElement();
                builder.AddMarkupContent(12, "\r\n    ");
                builder.OpenElement(13, "p");
                builder.AddContent(14, "value: ");
                builder.AddContent(15, product.value);
                builder.CloseElement();
                builder.AddMarkupContent(16, "\r\n    ");
                builder.OpenElement(17, "p");
                builder.OpenElement(18, "button");
                // The delete button does not remove anything here; it only passes the id up
                // through OnDelete, and the parent decides what deleting means.
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, delete));
                builder.AddContent(20, "Delete");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(21, "\r\n");
            }
        }
		//request parameter as gets input set by parent control to decide some aspect eg product doesnt get its id from the server,its sent in by parent control
		[Parameter]
		public string id { get; set; }//the id input value eg product selectedProduct = new Product(); the 'product' is the id input
		/// <summary>
		/// The parent receives just this component's id string when Delete is clicked.
		/// </summary>
		[Parameter]
		public EventCallback<string> OnDelete {get; set;} //event sent back to parent
		/*notes---------
		page normally expects returned doc in the root folder, hence in this case on the client,we ahve an extra
		folder that isnt acknowledged by the page, therefore we set the base url in index.cshtml and inject the variable
		into here so we dont need to rewrite this reference for each page that uses this feature,its simpler that way*/
		[Inject]
        HttpClient http { get; set;}//this is registered services.addscoped
		/// <summary>
		/// Null until the lookup completes, and it is the render guard.
		/// </summary>
		private ProductModel product;//the returned product object
		/// <summary>
		/// Returns a Task, so the click awaits the parent's OnDelete handler and sees its
		/// exceptions.
		/// </summary>
		private async Task delete(){
			await OnDelete.InvokeAsync(id);//send back id 
		}
    }
}
