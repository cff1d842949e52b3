using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorApp1.Shared
{
    /// <summary>
    /// Links to every page that routes without a parameter, then the page itself. Following a link
    /// keeps the app running, so the products stored in memory stay.
    /// </summary>
    public class MainLayout : LayoutComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<p>"
                + "<a href=\"page1\">Page 1</a> | "
                + "<a href=\"page2\">Page 2</a> | "
                + "<a href=\"advancedpage2\">Advanced page 2</a> | "
                + "<a href=\"agecalculator\">Age calculator</a> | "
                + "<a href=\"cylindersurfaceareacalculator\">Cylinder surface area</a> | "
                + "<a href=\"rectangularareacalculator\">Rectangular area</a> | "
                + "<a href=\"trapezoidareacalculator\">Trapezoid area</a> | "
                + "<a href=\"triangleareacalculator\">Triangle area</a> | "
                + "<a href=\"createproductpage\">Create product</a> | "
                + "<a href=\"viewproductspage\">View products</a></p>\r\n");
            builder.AddContent(1, Body);
        }
    }
}
