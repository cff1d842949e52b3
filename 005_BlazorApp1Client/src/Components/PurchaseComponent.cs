using Microsoft.AspNetCore.Components;
using BlazorApp1.Shared;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BlazorApp1.Client.Components
{
    /// <summary>
    /// Shows one purchase: its id, creation date, each product's details and the summed value of
    /// all products.
    /// </summary>
    public class PurchaseComponent : ComponentBase//component to display purchase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
		{
			// Unlike the other components this renders even before any products arrive, so the
			// total shows 0 until the lookups finish.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "style", "width:300px;");
			builder.AddMarkupContent(2, "\r\n    ");
			builder.OpenElement(3, "p");
			builder.AddContent(4, "id: ");
			builder.AddContent(5, id);
			builder.CloseElement();
			builder.AddMarkupContent(6, "\r\n    ");
			builder.OpenElement(7, "p");
			builder.AddContent(8, "created at: ");
			builder.AddContent(9, datecreated);
			builder.CloseElement();
			builder.AddMarkupContent(10, "\r\n    ");
			builder.AddMarkupContent(11, "<p>products: </p>\r\n");
			// Sum of product values worked out during rendering, e.g. products worth 2.5 and 4
			// give a total of 6.5; an empty list gives 0.
			double totalvalue = 0;
			// The loop reuses the same sequence numbers for every product, so each product
			// produces an identical block of elements.
			foreach(ProductModel thisproduct in products) {
				totalvalue = totalvalue + thisproduct.value;
				builder.AddContent(12, "        ");
				builder.OpenElement(13, "p");
				builder.AddContent(14, "id: ");
				builder.AddContent(15, thisproduct.id);
				builder.CloseElement();
				builder.AddMarkupContent(16, "\r\n        ");
				builder.OpenElement(17, "p");
				builder.AddContent(18, "name: ");
				builder.AddContent(19, thisproduct.name);
				builder.CloseElement();
				builder.AddMarkupContent(20, "\r\n        ");
				builder.OpenElement(21, "p");
				builder.AddContent(22, "description: ");
				builder.AddContent(23, thisproduct.description);
				builder.CloseElement();
				builder.AddMarkupContent(24, "\r\n        ");
				builder.OpenElement(25, "p");
				builder.AddContent(26, "value: ");
				builder.AddContent(27, thisproduct.value);
				builder.CloseElement();
				builder.AddMarkupContent(28, "\r\n");
			}
			builder.AddContent(29, "    ");
			builder.OpenElement(30, "p");
			builder.AddContent(31, "total: ");
			builder.AddContent(32, totalvalue);
			builder.CloseElement();
			builder.AddMarkupContent(33, "\r\n    ");
			builder.OpenElement(34, "p");
			builder.AddContent(35, "buyer: ");
			builder.AddContent(36, buyer);
			builder.CloseElement();
			builder.AddMarkupContent(37, "\r\n    \r\n\r\n");
			builder.CloseElement();
		}
        //request parameter as gets input set by parent control to decide some aspect eg product doesnt get its id from the server,its sent in by parent control
		[Parameter]
		public string id { get; set; }//the id input value eg product selectedProduct = new Product(); the 'product' is the id input
		[Parameter]
		public DateTime datecreated { get; set; }
        [Parameter]
		public List<string> productsparam { get; set; }//stringified list of product is
        [Parameter]
		public string buyer { get; set; }
		/// <summary>
		/// Fetches each product one at a time, in the order of productsparam, so the list order
		/// matches the ids passed in.
		/// </summary>
		protected override async Task OnParametersSetAsync() {//contacts server on page load
			//get all products
			products.Clear();
			foreach(string productid in productsparam) {
				// The query key is nameof(id), the string "id", so each product id is sent under
				// the same parameter name the other components use.
				products.Add(await http.GetJsonAsync<ProductModel>("/api/getproductdetails?" + nameof(id) + "=" + productid));
			}
		}
		/// <summary>
		/// Emptied and filled anew on each parameter set.
		/// </summary>
		private List<ProductModel> products { get;set;} = new List<ProductModel>();
		//notes---------
		/*page normally expects returned doc in the root folder, hence in this case on the client,we ahve an extra
		folder that isnt acknowledged by the page, therefore we set the base url in index.cshtml and inject the variable
		into here so we dont need to rewrite this reference for each page that uses this feature,its simpler that way*/
		[Inject]
        HttpClient http { get; set;}//this is registered services.addscoped
    }
}
