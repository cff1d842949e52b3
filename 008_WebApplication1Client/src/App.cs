/*
 * Starts the client's rendering: a Router searches this assembly for routed components and, on a
 * match, hands the route data to a RouteView that builds the page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace WebApplication1.Client
{
    /// <summary>
    /// Root component: routes over this assembly; each page names its own layout.
    /// </summary>
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Router>(0);
            builder.AddAttribute(1, "AppAssembly", typeof(App).Assembly);
            // Sequence numbers 0 to 4 are fixed per source position, letting the renderer's diff
            // match frames across renders.
            builder.AddAttribute(2, "Found", (RenderFragment<RouteData>)(routeData => found =>
            {
                found.OpenComponent<RouteView>(3);
                found.AddAttribute(4, "RouteData", routeData);
                found.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
