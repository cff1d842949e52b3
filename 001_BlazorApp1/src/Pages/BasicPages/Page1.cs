namespace BlazorApp1.Pages.BasicPages
{
    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Renders inside MainLayout at /page1, the page that page 2's button opens.
    /// </summary>
    [Layout(typeof(BlazorApp1.Shared.MainLayout))]
    [Route("/page1")]
    public class Page1 : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<p>Basic page 1</p>\r\n");
        }
    }
}
