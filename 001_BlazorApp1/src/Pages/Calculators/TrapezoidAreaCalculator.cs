/*
 * Renders a trapezoid-area page with inputs bound to bases a and b and height h, showing the area
 * A as text ahead of them. The button click recomputes A from the formula, and the event callback
 * re-renders the page so the new value appears. Values live only in the component's fields and are
 * not stored anywhere.
 */
using System.IO;
using System.Net.Http;
using Microsoft.AspNetCore.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorApp1.Pages.Calculators
{
	[Layout(typeof(BlazorApp1.Shared.MainLayout))]
	[Route("/trapezoidareacalculator")]
	public class TrapezoidAreaCalculator : ComponentBase
	{
		/// <summary>
		/// Result field; never bound to an input, so only Calculate changes it, and it reads 0
		/// until the first click.
		/// </summary>
		double A;
		double a;
		double b;
		double h;
		
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "p");
			// A appears as plain text, so only its displayed value changes when it is recomputed.
			builder.AddContent(1, A);
			builder.AddContent(2, " = (");
			builder.OpenElement(3, "input");
			builder.AddAttribute(4, "class", "inputstyle");
			builder.AddAttribute(5, "placeholder", "a");
			builder.AddAttribute(6, "value", BindConverter.FormatValue(a, null));
			builder.AddAttribute(7, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => a = value, a, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(8, " + \r\n    ");
			builder.OpenElement(9, "input");
			builder.AddAttribute(10, "class", "inputstyle");
			builder.AddAttribute(11, "placeholder", "b");
			builder.AddAttribute(12, "value", BindConverter.FormatValue(b, null));
			builder.AddAttribute(13, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => b = value, b, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddContent(14, ") / 2 * ");
			builder.OpenElement(15, "input");
			builder.AddAttribute(16, "class", "inputstyle");
			builder.AddAttribute(17, "placeholder", "h");
			builder.AddAttribute(18, "value", BindConverter.FormatValue(h, null));
			builder.AddAttribute(19, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => h = value, h, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(20, "\r\n");
			builder.AddMarkupContent(21, "<p>A = (a + b) / 2 * h</p>\r\n");
			builder.AddMarkupContent(22, "<p>A - area</p>\r\n");
			builder.AddMarkupContent(23, "<p>a - base 1</p>\r\n");
			builder.AddMarkupContent(24, "<p>b - base 2</p>\r\n");
			builder.AddMarkupContent(25, "<p>h - height</p>\r\n");
			
			builder.OpenElement(26, "p");
			builder.OpenElement(27, "button");
			builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate));
			builder.CloseElement();
			builder.CloseElement();
		}
		
		private void Calculate()
		{
			// Evaluated left to right as ((a + b) / 2) * h; example: a = 3, b = 5, h = 4 give 8 /
			// 2 = 4, then 4 * 4 = 16.
			A=(a+b)/2*h;
		}
		
	}
}
