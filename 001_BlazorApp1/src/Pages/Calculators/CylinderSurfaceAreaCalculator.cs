/*
 * Provides a routed Blazor page that relates a cylinder's total surface area A to its radius r and
 * height h, letting the user enter any two and compute the third. Each input is two-way bound to
 * one of the three double fields. Each button handler overwrites one field from the other two, and
 * the event then triggers a re-render that shows the new value in its input. Editing an input only
 * stores the value; nothing is recalculated until a button is pressed.
 */
#pragma warning disable 1591

namespace BlazorApp1.Pages.Calculators {
    using System;
    using System.Globalization;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(BlazorApp1.Shared.MainLayout))]
    [Microsoft.AspNetCore.Components.RouteAttribute("/cylindersurfaceareacalculator")]
    public class CylinderSurfaceAreaCalculator : Microsoft.AspNetCore.Components.ComponentBase {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
            __builder.AddMarkupContent(0, "<h3>Cylinder Surface Area Calculator</h3>\r\n");

            __builder.OpenElement(1, "p");
            __builder.OpenElement(2, "input");
            __builder.AddAttribute(3, "class", "inputstyle");
            __builder.AddAttribute(4, "placeholder", "A");
            // FormatValue and the binder get no culture here, so the number is shown and parsed
            // with the current culture.
            __builder.AddAttribute(5, "value", BindConverter.FormatValue(A, null));
            __builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, new Action<double>(__value => A = __value), A, null));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.AddMarkupContent(7, " = 2\u03C0 * ");

            __builder.OpenElement(8, "input");
            __builder.AddAttribute(9, "class", "inputstyle");
            __builder.AddAttribute(10, "placeholder", "r");
            __builder.AddAttribute(11, "value", BindConverter.FormatValue(r, null));
            __builder.AddAttribute(12, "onchange", EventCallback.Factory.CreateBinder(this, new Action<double>(__value => r = __value), r, null));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.AddContent(13, " * ");

            __builder.OpenElement(14, "input");
            __builder.AddAttribute(15, "class", "inputstyle");
            __builder.AddAttribute(16, "placeholder", "h");
            __builder.AddAttribute(17, "value", BindConverter.FormatValue(h, null));
            __builder.AddAttribute(18, "onchange", EventCallback.Factory.CreateBinder(this, new Action<double>(__value => h = __value), h, null));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.AddMarkupContent(19, " \r\n     + 2\u03C0 * ");

            // This second input is bound to the same r field as the first, so editing either one
            // updates both after the re-render.
            __builder.OpenElement(20, "input");
            __builder.AddAttribute(21, "class", "inputstyle");
            __builder.AddAttribute(22, "placeholder", "r");
            __builder.AddAttribute(23, "value", BindConverter.FormatValue(r, null));
            __builder.AddAttribute(24, "onchange", EventCallback.Factory.CreateBinder(this, new Action<double>(__value => r = __value), r, null));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.AddMarkupContent(25, "<sup>2</sup>");
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\r\n");
            __builder.AddMarkupContent(27, "<p>A = 2\u03C0rh + 2\u03C0r<sup>2</sup></p>\r\n");

            __builder.OpenElement(28, "p");
            __builder.AddContent(29, "A - area ");
            __builder.OpenElement(30, "button");
            __builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Calculate_A)));
            __builder.AddContent(32, "calculate A");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(33, "\r\n");

            __builder.OpenElement(34, "p");
            __builder.AddContent(35, "r - radius ");
            __builder.OpenElement(36, "button");
            __builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Calculate_r)));
            __builder.AddContent(38, "calculate r");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(39, "\r\n");

            __builder.OpenElement(40, "p");
            __builder.AddMarkupContent(41, "\u03C0 - ");
            __builder.AddContent(42, Math.PI);
            __builder.CloseElement();
            __builder.AddMarkupContent(43, "\r\n");

            __builder.OpenElement(44, "p");
            __builder.AddContent(45, "h - height ");
            __builder.OpenElement(46, "button");
            __builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Calculate_h)));
            __builder.AddContent(48, "calculate h");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        /// <summary>
        /// All three values start at 0, so pressing calculate A straight away gives 0.
        /// </summary>
        double r = 0; double h = 0; double A = 0;
        void Calculate_A()
        {
            // A = 2πrh + 2πr², the side plus the two end discs; r = 1 and h = 1 give 2π + 2π = 4π
            // ≈ 12.566.
            A = 2 * Math.PI * r * h + 2 * Math.PI * Math.Pow(r, 2);
        }
        void Calculate_r()
        {
            // Takes the positive root of 2πr² + 2πhr − A = 0, that is r = (−h + √(h² + 2A/π)) / 2;
            // with h = 1 and A = 4π the root is 0.5·√9 − 0.5 = 1.
            r = 0.5 * Math.Sqrt(Math.Pow(h, 2) + 2 * A / Math.PI) - (h / 2);
        }
        void Calculate_h()
        {
            // Rearranges A = 2πr(h + r) to h = A / (2πr) − r; with A = 4π and r = 1 this gives 2 −
            // 1 = 1, while r = 0 makes the double division yield infinity, or NaN when A is also
            // 0.
            h = A / (2 * Math.PI * r) - r;
        }
    }
}
#pragma warning restore 1591
