/*
 * A page at /complexrequestpage shows a TestObject's three fields under two buttons. The first
 * button replaces the object with the JSON returned by a GET to api/test2. The second sends the
 * current fields to api/test4 as multipart form data and copies the fields of the JSON reply back
 * into the same object. When a handler finishes, the page re-renders with the new values.
 */
using System;
using System.Json;
using System.Net.Http;
using System.Threading.Tasks;
using BlazorApp1.Client.Shared;
using BlazorApp1.Shared;
using Microsoft.AspNetCore.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorApp1.Client.Pages {
	[Route("/complexrequestpage")]
	[Layout(typeof(MainLayout))]
   public class ComplexRequestPage : ComponentBase {
      [Inject]
      HttpClient http { get; set; }
		TestObject tobj = new TestObject();
		/// <summary>
		/// Each position has its own fixed sequence number so the renderer can diff one render
		/// against the next; a new element needs a new number, not a reused one.
		/// </summary>
		protected override void BuildRenderTree (RenderTreeBuilder builder) {
			builder.OpenElement(0, "p");
			builder.OpenElement(1, "button");
			builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetTest1));
			builder.AddContent(3, "get test with object");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(4, "\r\n");
			builder.OpenElement(5, "p");
			builder.OpenElement(6, "button");
			builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GetTest2));
			builder.AddContent(8, "post test");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(9, "\r\n \r\n");
			builder.OpenElement(10, "p");
			builder.AddContent(11, tobj.a);
			builder.CloseElement();
			builder.AddMarkupContent(12, "\r\n");
			builder.OpenElement(13, "p");
			builder.AddContent(14, tobj.b);
			builder.CloseElement();
			builder.AddMarkupContent(15, "\r\n");
			builder.OpenElement(16, "p");
			builder.AddContent(17, tobj.c);
			builder.CloseElement();
		}
		async Task GetTest1 () {
			tobj = await http.GetJsonAsync<TestObject>("api/test2");
		}
		async Task GetTest2 () {
			var msg = new HttpRequestMessage(HttpMethod.Post, "api/test4");
			// The header is added to this message only, not to the client's default headers.
			msg.Headers.Add("headervalue", "tst");
			var formdt = new MultipartFormDataContent();
			formdt.Add(new StringContent(tobj.a.ToString()), "a");
			formdt.Add(new StringContent(tobj.b), "b");
			formdt.Add(new StringContent(tobj.c.ToString()), "c");
			msg.Content = formdt;
			var resp = await http.SendAsync(msg);
			// The body is parsed as JSON without checking the status code; the casts below need a,
			// b and c to be convertible to int, string and double.
			var result = System.Json.JsonValue.Parse(await resp.Content.ReadAsStringAsync());
			tobj.a = (int)result["a"];
			tobj.b = (string)result["b"];
 			tobj.c = (double)result["c"];
		}
	}
}
