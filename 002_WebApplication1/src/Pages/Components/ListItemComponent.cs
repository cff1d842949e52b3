/*
 * Renders an item's id, description and value as three paragraph elements, all set by a parent
 * through component parameters.
 */
using Microsoft.AspNetCore.Components;

namespace WebApplication1.Pages.Components
{
    [Layout(typeof(WebApplication1.Shared.MainLayout))]
    public class ListItemComponent : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // Fixed, ascending sequence numbers let the renderer's diff match frames between
            // renders, so they must stay unique within this method.
            builder.OpenElement(0, "p");
            builder.AddContent(1, id);
            builder.CloseElement();
            builder.OpenElement(2, "p");
            builder.AddContent(3, description);
            builder.CloseElement();
            builder.OpenElement(4, "p");
            builder.AddContent(5, value);
            builder.CloseElement();
        }

        [Parameter]
        public string id { get; set; }
        [Parameter]
        public string description { get; set; }
        [Parameter]
        public double value { get ; set; }
    }
}
