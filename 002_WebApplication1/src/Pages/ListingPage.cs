/*
 * Serves the /listingpage route: it fills a list with one sample item on initialization and
 * renders one list-item component per entry, passing its id, description and value as parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace WebApplication1.Pages
{
#pragma warning disable CS1591

    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(WebApplication1.Shared.MainLayout))]
    [Microsoft.AspNetCore.Components.RouteAttribute("/listingpage")]
    public class ListingPage : Microsoft.AspNetCore.Components.ComponentBase
    {        
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            foreach (var item in testListItems)
            {
                // Every iteration reuses sequence numbers 0 to 3 because they mark source
                // position, not loop count. No key is set, so items are matched by position.
                builder.OpenComponent<WebApplication1.Pages.Components.ListItemComponent>(0);
                builder.AddAttribute(1, "id", item.id);
                builder.AddAttribute(2, "description", item.description);
                builder.AddAttribute(3, "value", item.value);
                builder.CloseComponent();
            }
        }

        private List<TestListItem> testListItems = new List<TestListItem>();

        protected override Task OnInitializedAsync()
        {
            testListItems.Add(new TestListItem { id = "tst" , description = "" , value = 6.6});
            return base.OnInitializedAsync();
        }

    }
}
#pragma warning restore 1591
