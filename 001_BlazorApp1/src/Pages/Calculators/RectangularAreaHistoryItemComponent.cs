/*
 * Renders one saved rectangle calculation as labeled A, side a and side b paragraphs, followed by
 * a Pick button. Clicking the button sends the entry's id to the parent through OnSelect, and the
 * parent then loads that entry into its inputs.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorApp1.Pages.Calculators
{
	[Layout(typeof(BlazorApp1.Shared.MainLayout))]
	public class RectangularAreaHistoryItemComponent : ComponentBase
	{
		/// <summary>
		/// Supplied by the parent for each history entry; BuildRenderTree reads it without a null
		/// check, so it must be set.
		/// </summary>
		[Parameter]
		public RectangularAreaHistoryItemModel item{get;set;}
		[Parameter]
		public EventCallback<string> OnSelect { get; set; }
		
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "p");
			builder.AddContent(1, "A: ");
			builder.AddContent(2, item.A);
			builder.CloseElement();
			builder.AddMarkupContent(3, "\r\n");
			
			builder.OpenElement(4, "p");
			builder.AddContent(5, "side a: ");
			builder.AddContent(6, item.a);
			builder.CloseElement();
			builder.AddMarkupContent(7, "\r\n");
			
			builder.OpenElement(8, "p");
			builder.AddContent(9, "side b: ");
			builder.AddContent(10, item.b);
			builder.CloseElement();
			builder.AddMarkupContent(11, "\r\n");
			
			builder.OpenElement(12, "p");
			builder.OpenElement(13, "button");
			builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Pick));
			builder.AddContent(15, "Pick");
			builder.CloseElement();
			builder.CloseElement();
		}
		
		/// <summary>
		/// The parent created the callback with itself as receiver, so invoking it runs the
		/// parent's handler and re-renders the parent.
		/// </summary>
		private async Task Pick()
		{
			await OnSelect.InvokeAsync(item.id);
		}
		
	}
}
