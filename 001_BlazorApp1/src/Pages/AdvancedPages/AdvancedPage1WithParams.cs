/*
 * Renders a page, in the main layout, that shows a fixed paragraph and then the required param1
 * route segment in a second paragraph, so /advancedpage1 alone does not match.
 */
namespace BlazorApp1.Pages.AdvancedPages
{
    using Microsoft.AspNetCore.Components;

    [Layout(typeof(BlazorApp1.Shared.MainLayout))]
    [Route("/advancedpage1/{param1}")]
    public class AdvancedPage1WithParams : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so the renderer's diff can match nodes between
            // renders.
            builder.AddMarkupContent(0, "<p>This is the advanced page 1</p>\r\n");
            builder.OpenElement(1, "p");
            builder.AddContent(2, "parameter: ");
            builder.AddContent(3, param1);
            builder.CloseElement();
        }

        [Parameter]
        public string param1 { get; set; }
    }
}
