using Microsoft.Extensions.DependencyInjection;

namespace BlazorApp1
{
    public class Startup
    {
        /// <summary>
        /// No services are registered; components get only the defaults.
        /// </summary>
        public void ConfigureServices(IServiceCollection services)
        {
        }
        public void Configure(Microsoft.AspNetCore.Components.Builder.IComponentsApplicationBuilder app)
        {
            // Mounts the root App component into the element matched by the "app" selector.
            app.AddComponent<App>("app");
        }
    }
}
