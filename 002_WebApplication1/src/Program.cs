/*
 * Starts a server-side Blazor host. Command-line arguments feed the host configuration, and
 * Startup registers Razor Pages and the Blazor hub services. The pipeline then serves static files
 * and routes each remaining request either to the SignalR hub or, when nothing else matches, to
 * the _Host page.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace WebApplication1 {
    public class Program {
        public static void Main(string[] args) {
            BuildWebHost(args).Run();
        }

        public static IWebHost BuildWebHost(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                .UseConfiguration(new ConfigurationBuilder()
                    .AddCommandLine(args)
                    .Build())
                .UseStartup<Startup>()
                .Build();
    }

    public class Startup {
        public void ConfigureServices(IServiceCollection services) {
            services.AddRazorPages();
            services.AddServerSideBlazor();
        }

        public void Configure(IApplicationBuilder app) {
            // Static files come before routing, so a request for an existing file is answered
            // without reaching any endpoint.
            app.UseStaticFiles();
            app.UseRouting();

            app.UseEndpoints(endpoints =>
            {
                // Carries each circuit's UI events and render updates between browser and server.
                endpoints.MapBlazorHub();
                // Every address that no other endpoint takes gets the host page, which renders App.
                endpoints.MapFallbackToPage("/_Host");
            });
        }
    }
}
