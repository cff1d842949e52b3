/*
 * Renders a triangle-area page in which the three doubles A, h and b are bound to text inputs, and
 * three buttons each recompute one of them from the other two. A change in an input writes into
 * its field, and a button handler overwrites one field. After the event the component renders
 * again, so the bound input shows the new value. The values live only in this component instance
 * and are never saved.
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
	/// <summary>
	/// Page for the triangle area A = h * b / 2; each of the three values can be solved from the
	/// other two.
	/// </summary>
	[Layout(typeof(BlazorApp1.Shared.MainLayout))]
	[Route("/triangleareacalculator")]
	public class TriangleAreaCalculator : ComponentBase
	{
		/// <summary>
		/// All three start at 0, so solving for h or b before any input divides 0 by 0 and gives
		/// NaN.
		/// </summary>
		double A;
		double h;
		double b;
		
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "p");
			builder.AddMarkupContent(1, "\r\n        ");
			builder.OpenElement(2, "input");
			builder.AddAttribute(3, "class", "inputstyle");
			builder.AddAttribute(4, "placeholder", "A");
			builder.AddAttribute(5, "value", BindConverter.FormatValue(A, null));
			builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => A = value, A, null));
			// Marks this onchange as the updater of the value attribute, so the rendered input
			// keeps showing the field's value.
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(7, " =\r\n        (");
			builder.OpenElement(8, "input");
			builder.AddAttribute(9, "class", "inputstyle");
			builder.AddAttribute(10, "placeholder", "h");
			builder.AddAttribute(11, "value", BindConverter.FormatValue(h, null));
			builder.AddAttribute(12, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => h = value, h, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddContent(13, " * ");
			builder.OpenElement(14, "input");
			builder.AddAttribute(15, "class", "inputstyle");
			builder.AddAttribute(16, "placeholder", "b");
			builder.AddAttribute(17, "value", BindConverter.FormatValue(b, null));
			builder.AddAttribute(18, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => b = value, b, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			// This text closes the parenthesis opened before the h input, so the inputs read as
			// the formula shown in the next paragraph.
			builder.AddMarkupContent(19, ") / 2\r\n    ");
			builder.CloseElement();
			builder.AddMarkupContent(20, "\r\n\r\n");
			builder.AddMarkupContent(21, "<p>A = (h * b) / 2</p>\r\n");
			
			// The rows follow the order of the inputs (A, h, b), and each button solves only the
			// value named in its label.
			builder.OpenElement(22, "p");
			builder.AddContent(23, "A - area ");
			builder.OpenElement(24, "button");
			builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate_A));
			builder.AddContent(26, "Calculate");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(27, "\r\n");
			
			builder.OpenElement(28, "p");
			builder.AddContent(29, "h - height ");
			builder.OpenElement(30, "button");
			builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate_h));
			builder.AddContent(32, "Calculate");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(33, "\r\n");
			
			builder.OpenElement(34, "p");
			builder.AddContent(35, "b - base length ");
			builder.OpenElement(36, "button");
			builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate_b));
			builder.AddContent(38, "Calculate");
			builder.CloseElement();
			builder.CloseElement();
		}
		
		/// <summary>
		/// The result replaces A, and the two handlers below then use it as their input.
		/// </summary>
		private void Calculate_A()
		{
			// Example: h = 4, b = 6 gives 12. Values are doubles, so odd products keep their half.
			A = (h*b)/2;
		}
		
		private void Calculate_h()
		{
			// Inverse of the area rule. Example: A = 12, b = 6 gives 4. With b = 0 the result is
			// infinity or NaN, not an exception.
			h=A*2/b;
		}
		
		/// <summary>
		/// Multiplying A by 2 before dividing undoes the halving in the area rule.
		/// </summary>
		private void Calculate_b()
		{
			// Example: A = 12, h = 4 gives 6. With h = 0 the result is infinity or NaN.
			b=A*2/h;
		}
	}
}
