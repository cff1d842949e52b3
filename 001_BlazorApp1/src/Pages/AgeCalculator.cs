/*
 * Defines a routed Blazor page at /agecalculator that shows the age in years between a birth date
 * and a second date, plus an empty _Imports class carrying the main layout. Two date inputs and a
 * button write the birthdate and To fields, and each of their handlers then calls Calculate, which
 * stores the result in age for the render tree to print. Until one of those handlers runs, age
 * stays 0 even though both dates have defaults.
 */
#pragma warning disable 1591

namespace BlazorApp1.Pages {
    using System;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(BlazorApp1.Shared.MainLayout))]
    public class _Imports {
            protected void Execute() {
            }
        }
}
namespace BlazorApp1.Pages.Calculators {
    using System;
    using System.Globalization;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(BlazorApp1.Shared.MainLayout))]
    [Microsoft.AspNetCore.Components.RouteAttribute("/agecalculator")]
    public class AgeCalculator : Microsoft.AspNetCore.Components.ComponentBase {
        /// <summary>
        /// Each builder call passes a fixed sequence number that the renderer uses to match
        /// elements between renders, so each number must stay constant and unique within this
        /// method.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
            __builder.OpenElement(0, "p");
            __builder.AddContent(1, "Birthdate: ");
            // This input gets no value attribute, so it starts empty while birthdate holds its
            // field default; only a change event updates the field.
            __builder.OpenElement(2, "input");
            __builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, __e =>
            {
                // Parses the input's value with the current culture; an emptied input keeps the
                // previous birth date.
                if (DateTime.TryParse(__e.Value?.ToString(), out var parsed)) birthdate = parsed;
                Calculate();
            }));
            __builder.AddAttribute(4, "type", "date");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(5, "\r\n\r\n\r\n");

            __builder.OpenElement(6, "p");
            __builder.AddContent(7, "To: ");
            __builder.OpenElement(8, "input");
            __builder.AddAttribute(9, "type", "date");
            // A date input works with yyyy-MM-dd values, so To is formatted with the invariant
            // culture whatever the user's locale, and the binder parses it back with the same
            // format.
            __builder.AddAttribute(10, "value", BindConverter.FormatValue(To, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            // Changing To stores the new date and recalculates the age.
            __builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, new Action<DateTime>(__value => { To = __value; Calculate(); }), To, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(12, "\r\n");

            __builder.OpenElement(13, "p");
            __builder.OpenElement(14, "button");
            __builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(InsertToday)));
            __builder.AddContent(16, "Insert today");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n\r\n");

            __builder.OpenElement(18, "p");
            __builder.AddContent(19, "Age: ");
            __builder.AddContent(20, age);
            __builder.CloseElement();
        }
        DateTime birthdate = new DateTime(1965, 12, 15);
        DateTime To = DateTime.Now;
        void InsertToday()
        {
            To = DateTime.Now;
            Calculate();
        }
        double age;
        void Calculate()
        {
            // Dividing total days by 365 ignores leap days, so a 60-year span containing 15 leap
            // days gives 21915 / 365 ≈ 60.04; when To comes from DateTime.Now, the result also
            // carries a fraction for the time of day.
            age = ((To - birthdate).TotalDays) / 365;
        }
    }
}
#pragma warning restore 1591
