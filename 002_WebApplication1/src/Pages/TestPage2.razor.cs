/*
 * Reads param1 and param2 from the current page URL's query string when the component initializes,
 * and stores them in private fields.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNetCore.Components;

namespace WebApplication1.Pages
{
    public partial class TestPage2 : ComponentBase
    {
        [Inject]
        private NavigationManager UriHelper { get; set; }

        private string param1;

        private string param2;

        protected override Task OnInitializedAsync()
        {
            var uri = new Uri(UriHelper.Uri);
            // A missing key gives null, and a repeated key such as ?param1=a&param1=b gives "a,b".
            NameValueCollection query = System.Web.HttpUtility.ParseQueryString(uri.Query);
            this.param1 = query["param1"];
            this.param2 = query["param2"];
            return base.OnInitializedAsync();
        }
    }
}
