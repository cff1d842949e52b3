/*
 * Partial Blazor component that declares two string parameters, param1 and param2, for its markup.
 */
using Microsoft.AspNetCore.Components;

namespace WebApplication1.Pages
{
    public partial class TestPage1 : ComponentBase
    {
        [Parameter]
        public string param1 { get; set; }

        [Parameter]
        public string param2 { get; set; }
    }
}
