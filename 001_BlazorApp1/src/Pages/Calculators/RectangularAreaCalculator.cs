/*
 * Renders a rectangle-area page whose three numeric inputs are two-way bound to the current
 * calculation, and whose three buttons each solve for one of A, a or b from the other two. When
 * the save checkbox is ticked, each calculation copies the current values into a new history entry
 * with a fresh GUID, serializes the whole history list to XML, base64-encodes it and writes it to
 * browser localStorage under one fixed key. On initialization that string is read back, decoded
 * and deserialized into the history, which is rendered as one child component per entry. Picking
 * an entry in a child calls back with its id, and the matching entry becomes the object the inputs
 * are bound to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;


namespace BlazorApp1.Pages.Calculators
{
	[Layout(typeof(BlazorApp1.Shared.MainLayout))]
	[Route("/rectangularareacalculator")]
	public class RectangularAreaCalculator : ComponentBase
	{
	    /// <summary>
	    /// JS runtime used only for the localStorage calls in SaveCalculation and
	    /// OnInitializedAsync.
	    /// </summary>
	    [Inject]
		private IJSRuntime js { get; set; }
		
		/// <summary>
		/// In-memory history: replaced wholesale on load, appended to on save, and always written
		/// to storage in full.
		/// </summary>
		private List<RectangularAreaHistoryItemModel> calculationhistory = new List<RectangularAreaHistoryItemModel>();
		/// <summary>
		/// Object the inputs read and write; Selected swaps it by reference for a history entry.
		/// </summary>
		private RectangularAreaHistoryItemModel currentcalculation = new RectangularAreaHistoryItemModel();
		/// <summary>
		/// Bound to the checkbox and false by default, so nothing is stored until the user ticks
		/// it.
		/// </summary>
		private bool savecalculation;
		
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "p");
			builder.AddMarkupContent(1, "\r\n    ");
			builder.OpenElement(2, "input");
			builder.AddAttribute(3, "class", "inputstyle");
			builder.AddAttribute(4, "placeholder", "A");
			// BindConverter formats the double for display, and the onchange binder parses the
			// typed text back into a double and assigns it; SetUpdatesAttributeName marks "value"
			// as the attribute that event keeps current.
			builder.AddAttribute(5, "value", BindConverter.FormatValue(currentcalculation.A, null));
			builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => currentcalculation.A = value, currentcalculation.A, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(7, " =\r\n    ");
			builder.OpenElement(8, "input");
			builder.AddAttribute(9, "class", "inputstyle");
			builder.AddAttribute(10, "placeholder", "a");
			builder.AddAttribute(11, "value", BindConverter.FormatValue(currentcalculation.a, null));
			builder.AddAttribute(12, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => currentcalculation.a = value, currentcalculation.a, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(13, "\r\n    *\r\n    ");
			builder.OpenElement(14, "input");
			builder.AddAttribute(15, "class", "inputstyle");
			builder.AddAttribute(16, "placeholder", "b");
			builder.AddAttribute(17, "value", BindConverter.FormatValue(currentcalculation.b, null));
			builder.AddAttribute(18, "onchange", EventCallback.Factory.CreateBinder(this, (double value) => currentcalculation.b = value, currentcalculation.b, null));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(19, "\r\n");
			builder.CloseElement();
			builder.AddMarkupContent(20, "\r\n");
			builder.AddMarkupContent(21, "<p>A = a * b</p>\r\n");
			
			builder.OpenElement(22, "p");
			builder.AddContent(23, "A - area ");
			builder.OpenElement(24, "button");
			builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate_A));
			builder.AddContent(26, "Calculate");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(27, "\r\n");
			
			builder.OpenElement(28, "p");
			builder.AddContent(29, "a - side a ");
			builder.OpenElement(30, "button");
			builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate_a));
			builder.AddContent(32, "Calculate");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(33, "\r\n");
			
			builder.OpenElement(34, "p");
			builder.AddContent(35, "b - side b ");
			builder.OpenElement(36, "button");
			builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Calculate_b));
			builder.AddContent(38, "Calculate");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(39, "\r\n");
			
			builder.OpenElement(40, "p");
			builder.AddContent(41, "Save calculations ");
			builder.OpenElement(42, "input");
			builder.AddAttribute(43, "type", "checkbox");
			builder.AddAttribute(44, "checked", BindConverter.FormatValue(savecalculation, null));
			builder.AddAttribute(45, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => savecalculation = value, savecalculation, null));
			builder.SetUpdatesAttributeName("checked");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(46, "\r\n");
			builder.AddMarkupContent(47, "<p>History: </p>\r\n");
			
			// Each entry is keyed by its id so Blazor matches child components to entries across
			// re-renders rather than by position.
			foreach (var historyitem in calculationhistory)
			{
				builder.AddContent(48, "    ");
				builder.OpenComponent<RectangularAreaHistoryItemComponent>(49);
				builder.AddAttribute(50, "item", historyitem);
				builder.AddAttribute(51, "OnSelect", EventCallback.Factory.Create<string>(this, Selected));
				builder.SetKey(historyitem.id);
				builder.CloseComponent();
				builder.AddMarkupContent(52, "\r\n");
			}
		}
		
		/// <summary>
		/// Example: a = 3 and b = 4 give A = 12.
		/// </summary>
		private void Calculate_A()
		{
			currentcalculation.A = currentcalculation.a * currentcalculation.b;
			
			if(savecalculation)
				SaveCalculation();
		}
		
		/// <summary>
		/// Example: A = 12 and b = 4 give a = 3; with b = 0 the double division yields Infinity or
		/// NaN instead of throwing.
		/// </summary>
		private void Calculate_a()
		{
			currentcalculation.a = currentcalculation.A / currentcalculation.b;
			
			if(savecalculation)
				SaveCalculation();
		}
		
		private void Calculate_b()
		{
			currentcalculation.b = currentcalculation.A / currentcalculation.a;
			
			if(savecalculation)
				SaveCalculation();
		}
		
		/// <summary>
		/// Snapshots the current values, appends the snapshot, serializes the entire list, then
		/// removes and rewrites the stored item, so storage always mirrors the full in-memory
		/// history.
		/// </summary>
		private async void SaveCalculation()
		{
			var serializer = new XmlSerializer(typeof(List<RectangularAreaHistoryItemModel>));
			var tempstream = new MemoryStream();
			
			// A copy is stored rather than currentcalculation itself, so later edits in the inputs
			// do not change an already saved entry.
			var savedcalculation = new RectangularAreaHistoryItemModel
			{
				id = Guid.NewGuid().ToString(),
				A = currentcalculation.A,
				a = currentcalculation.a,
				b = currentcalculation.b
			};
			calculationhistory.Add(savedcalculation);
			
			serializer.Serialize(tempstream,calculationhistory);

			// Base64 turns the serialized XML bytes into text that localStorage can hold.
			var base64 = Convert.ToBase64String(tempstream.ToArray());
			
			await js.InvokeAsync<object>("localStorage.removeItem", "rectareacalculationhistory");
			await js.InvokeAsync<object>("localStorage.setItem", "rectareacalculationhistory", base64);
			
		}
		
		protected override async Task OnInitializedAsync()
		{
			// getItem returns null when the key is absent; null or empty means no saved history,
			// and the list stays empty.
			var base64 = await js.InvokeAsync<string>("localStorage.getItem", "rectareacalculationhistory");
			
			if (string.IsNullOrEmpty(base64))
				return;
			
			var serializer = new XmlSerializer(typeof(List<RectangularAreaHistoryItemModel>));
			var tempstream = new MemoryStream(Convert.FromBase64String(base64));
			// Prohibit makes the reader throw on any DTD, and a null resolver stops it fetching
			// external resources.
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			
			// XmlSerializer reports malformed XML as InvalidOperationException; catching it leaves
			// the history as the empty list it started as.
			try
			{
				using (var reader = XmlReader.Create(tempstream, settings))
					calculationhistory = (List<RectangularAreaHistoryItemModel>)serializer.Deserialize(reader);
			}
			catch (InvalidOperationException)
			{
			}
			
		}
		
		private void Selected(string id)
		{
			// Find returns the stored entry object itself, so edits in the inputs afterwards
			// change that entry in memory.
			currentcalculation = calculationhistory.Find(x=>x.id == id);
		}
	}
}
