using Microsoft.Extensions.DependencyInjection;

namespace BlazorApp1
{
    public class Startup
    {
        /// <summary>
        /// Registers the product service that the product pages inject.
        /// </summary>
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<Data.ProductManagementService>();
        }
        public void Configure(Microsoft.AspNetCore.Components.Builder.IComponentsApplicationBuilder app)
        {
            // Mounts the root App component into the element matched by the "app" selector.
            app.AddComponent<App>("app");
        }
    }
}
