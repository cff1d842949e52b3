/*
 * Renders a page reachable both with and without a trailing segment; when present, that segment
 * binds to param1 and is shown in an extra paragraph.
 */
namespace BlazorApp1.Pages.AdvancedPages
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Routing;

    [Layout(typeof(BlazorApp1.Shared.MainLayout))]
    [Route("/advancedpage2/{param1}")]
    [Route("/advancedpage2")]
    public class AdvancedPage2 : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<p>This is the advanced page 2</p>\r\n");
            // On the bare /advancedpage2 route nothing sets param1, so it stays null and only the
            // first paragraph renders.
            if (param1 != null)
            {
                // Inside the conditional the sequence numbers stay fixed, so the diff still lines
                // up whether or not the block appears.
                builder.AddContent(1, "    ");
                builder.OpenElement(2, "p");
                builder.AddContent(3, "parameter: ");
                builder.AddContent(4, param1);
                builder.CloseElement();
                builder.AddMarkupContent(5, "\r\n");
            }
        }

        [Parameter]
        public string param1 { get; set; }
    }
}
