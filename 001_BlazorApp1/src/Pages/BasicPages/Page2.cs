/*
 * Renders a page at /page2 with a button whose click handler uses the injected NavigationManager
 * to send the browser to /page1.
 */
using System;

namespace BlazorApp1.Pages.BasicPages
{
    using Microsoft.AspNetCore.Components;

    [Layout(typeof(BlazorApp1.Shared.MainLayout))]
    [Route("/page2")]
    public class Page2 : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<p>Basic page 2</p>\r\n");
            builder.OpenElement(1, "p");
            builder.OpenElement(2, "button");
            // Passing this as receiver makes the component re-render after the handler runs; the
            // Action overload discards the MouseEventArgs.
            builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(TestNavigate)));
            builder.AddContent(4, "Go to page 1");
            builder.CloseElement();
            builder.CloseElement();
        }

        private void TestNavigate()
        {
            // The router then resolves /page1 to whichever component declares that route.
            uriHelper.NavigateTo("/page1");
        }

        /// <summary>
        /// Assigned by the framework's injection before rendering, so the click handler can use it.
        /// </summary>
        [Inject]
        private NavigationManager uriHelper { get; set; }
    }
}
