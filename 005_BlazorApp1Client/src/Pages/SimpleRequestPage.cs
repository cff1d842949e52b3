/*
 * A page at /simplerequestpage has three buttons above four paragraphs: a text result and a
 * TestObject's three fields. The first button fetches api/test1 as a string and shows the
 * exception message instead if the request fails. The second replaces the object with the JSON
 * returned by a GET to api/test2. The third posts the object as JSON to api/test3 and shows the
 * object that comes back. During initialization the page makes sure the shared client carries a
 * default header.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using BlazorApp1.Client.Shared;
using BlazorApp1.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorApp1.Client.Pages {
	[Route("/simplerequestpage")]
	[Layout(typeof(MainLayout))]
   public class SimpleRequestPage : ComponentBase {
      [Inject]
      HttpClient http { get; set; }
		/// <summary>
		/// This is empty until the first button is clicked; after that it holds either the response
		/// text or an error message.
		/// </summary>
		string testouput;
		TestObject tobj = new TestObject();
		protected override void BuildRenderTree (RenderTreeBuilder builder) {
			builder.OpenElement(0, "p");
			builder.OpenElement(1, "button");
			builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetTest));
			builder.AddContent(3, "get test");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(4, "\r\n");
			builder.OpenElement(5, "p");
			builder.OpenElement(6, "button");
			builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetTest1));
			builder.AddContent(8, "get test with object");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(9, "\r\n");
			builder.OpenElement(10, "p");
			builder.OpenElement(11, "button");
			builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetTest2));
			builder.AddContent(13, "post test");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(14, "\r\n");
			builder.OpenElement(15, "p");
			builder.AddContent(16, testouput);
			builder.CloseElement();
			builder.AddMarkupContent(17, "\r\n");
			builder.OpenElement(18, "p");
			builder.AddContent(19, tobj.a);
			builder.CloseElement();
			builder.AddMarkupContent(20, "\r\n");
			builder.OpenElement(21, "p");
			builder.AddContent(22, tobj.b);
			builder.CloseElement();
			builder.AddMarkupContent(23, "\r\n");
			builder.OpenElement(24, "p");
			builder.AddContent(25, tobj.c);
			builder.CloseElement();
		}
		protected override Task OnInitializedAsync() {
			// Adds to the shared injected client, so every request from it carries this header;
			// a later page instance finds it there and does not add it again.
			if (!http.DefaultRequestHeaders.Contains("headervalue"))
				http.DefaultRequestHeaders.Add("headervalue", "tst");
			return base.OnInitializedAsync();
		}
		async Task GetTest () {
			try {
				// Any exception from the request, such as a non-success status, is caught, and its
				// message is shown as the output.
				testouput = await http.GetStringAsync("api/test1");
			} catch (Exception e) {
				testouput = e.Message;
			}
		}
		async Task GetTest1 () {
			tobj = await http.GetJsonAsync<TestObject>("api/test2");
		}
		async Task GetTest2 () {
			// The current object is sent and replaced by the deserialized reply, so its values
			// make a round trip through the server.
			tobj = await http.PostJsonAsync<TestObject>("api/test3", tobj);
		}
	}
}
