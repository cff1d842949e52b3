/*
 * Renders one editable sales line as a Blazor component: a Remove button, inputs for description,
 * value and tax, and a read-only total and item id. Each input's change event is parsed and
 * forwarded to the parent through a callback whose payload is tagged with _itemid, so the parent
 * can tell lines apart. Value and tax are kept in private fields. Changing either one reports the
 * new field first, then recomputes the total as value plus tax percent of value and reports it
 * through OnTotalChange.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

using WebApplication1.Shared;

using System;
using System.Collections.Generic;

namespace WebApplication1.Pages.Components
{
    [Layout(typeof(MainLayout))]
    public class SalesItem : ComponentBase
    {
        /// <summary>
        /// Last computed line total, shown in the total paragraph.
        /// </summary>
        private double total;
        /// <summary>
        /// Value and tax both start at 0, so a tax entered before any value yields a total of 0.
        /// </summary>
        private double value;
        private double tax;

        /// <summary>
        /// The sequence numbers given to builder let the renderer diff successive trees, so they
        /// must stay unique and increasing within this method when the markup is edited.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "float:left;width:100%;");
            builder.AddMarkupContent(2, "\r\n    ");
            builder.OpenElement(3, "p");
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveClicked));
            builder.AddContent(6, "Remove");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n    ");
            builder.AddMarkupContent(8, "<p>description:</p>\r\n    ");
            builder.OpenElement(9, "p");
            // The inputs carry no value attribute, so their text lives only in the browser and the
            // component learns of edits only through onchange.
            builder.OpenElement(10, "input");
            builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, DescriptionChanged));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(12, "\r\n    ");
            builder.AddMarkupContent(13, "<p>value:</p>\r\n    ");
            builder.OpenElement(14, "p");
            builder.OpenElement(15, "input");
            builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ValueChanged));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n\r\n    ");
            builder.AddMarkupContent(18, "<p>tax:</p>\r\n    ");
            builder.OpenElement(19, "p");
            builder.OpenElement(20, "input");
            builder.AddAttribute(21, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, TaxChanged));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(22, "\r\n\r\n    ");
            builder.AddMarkupContent(23, "<p>total:</p>\r\n    ");
            builder.OpenElement(24, "p");
            builder.AddContent(25, this.total);
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n    ");
            builder.OpenElement(27, "p");
            builder.AddContent(28, this._itemid);
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n");
            builder.CloseElement();
        }
        [Parameter]
        public string _itemid { get; set; }

        [Parameter]
        public EventCallback<string> OnRemove { get; set; }

        [Parameter]
        public EventCallback<KeyValuePair<string,string>> OnDescriptionChange { get; set; }

        [Parameter]
        public EventCallback<KeyValuePair<string,double>> OnValueChange { get; set; }

        [Parameter]
        public EventCallback<KeyValuePair<string,double>> OnTaxChange { get; set; }

        [Parameter]
        public EventCallback<KeyValuePair<string, double>> OnTotalChange { get; set; }

        /// <summary>
        /// Stores the value, reports it, then recomputes the total with the current tax; for
        /// example, value 200 with tax 5 gives 200 + 5 / 100 * 200 = 210, which is sent through
        /// OnTotalChange.
        /// </summary>
        private async void ReeveluateAfterValueChange(double newvalue)
        {
            value = newvalue;
            await OnValueChange.InvokeAsync(new KeyValuePair<string,double>(_itemid,value));
            total = value + (tax / 100 * value);
            await OnTotalChange.InvokeAsync(new KeyValuePair<string, double>(_itemid, total));
        }

        /// <summary>
        /// Same order as the value path, reusing the stored value: tax 10 on value 50 gives a total
        /// of 55.
        /// </summary>
        private async void ReeveluateAfterTaxChange(double newvalue)
        {
            tax = newvalue;

            await OnTaxChange.InvokeAsync(new KeyValuePair<string, double>(_itemid, tax));
            total = value + (tax / 100 * value);
            await OnTotalChange.InvokeAsync(new KeyValuePair<string, double>(_itemid, total));
        }

        /// <summary>
        /// Only reports the id; taking the line out of any list is left to the OnRemove handler.
        /// </summary>
        private async System.Threading.Tasks.Task RemoveClicked()
        {
            await OnRemove.InvokeAsync(_itemid);
        }

        /// <summary>
        /// Sends the raw input text, cast from args.Value, paired with _itemid.
        /// </summary>
        private async System.Threading.Tasks.Task DescriptionChanged(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            await OnDescriptionChange.InvokeAsync(new KeyValuePair<string,string>(_itemid, (string)args.Value));
        }

        // An emptied or non-numeric field counts as 0.
        private void ValueChanged(Microsoft.AspNetCore.Components.ChangeEventArgs args) => this.ReeveluateAfterValueChange(double.TryParse((string)args.Value, out var newvalue) ? newvalue : 0);

        /// <summary>
        /// Empty or non-numeric tax text becomes 0, so the total falls back to the value alone.
        /// </summary>
        private void TaxChanged(Microsoft.AspNetCore.Components.ChangeEventArgs args) => this.ReeveluateAfterTaxChange(double.TryParse((string)args.Value, out var newvalue) ? newvalue : 0);
    }
}
