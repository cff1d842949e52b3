/*
 * Declares an empty _Imports class in the root namespace whose only member, Execute, does nothing
 * when called.
 */
#pragma warning disable 1591

namespace BlazorApp1 {
    using System.Net.Http;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.JSInterop;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    

    public class _Imports {
            protected void Execute() {
            }
        }
}
#pragma warning restore 1591
