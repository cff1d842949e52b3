// Stand-in for the 2019 package Microsoft.AspNetCore.Blazor.Server, which no registry serves: the
// calls that the servers' Startup makes, handed on to Microsoft.AspNetCore.Components.WebAssembly.Server.
using Microsoft.AspNetCore.Routing;

namespace Microsoft.AspNetCore.Builder
{
    public static class BlazorServerExtensions
    {
        public static IApplicationBuilder UseBlazorDebugging(this IApplicationBuilder app)
        {
            app.UseWebAssemblyDebugging();
            return app;
        }

        /// <summary>
        /// Serves the referenced client app's files, its framework files among them.
        /// </summary>
        public static IApplicationBuilder UseClientSideBlazorFiles<TClientApp>(this IApplicationBuilder app)
        {
            app.UseBlazorFrameworkFiles();
            return app.UseStaticFiles();
        }

        public static IEndpointConventionBuilder MapFallbackToClientSideBlazor<TClientApp>(this IEndpointRouteBuilder endpoints, string filePath)
        {
            return endpoints.MapFallbackToFile(filePath);
        }
    }
}
