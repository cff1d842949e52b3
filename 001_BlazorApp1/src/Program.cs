/*
 * Starts the Blazor WebAssembly app by building a default host configured through the Startup
 * class and running it.
 */
using Microsoft.AspNetCore.Blazor.Hosting;

namespace BlazorApp1
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateHostBuilder(args).Build().Run();
        }

        public static IWebAssemblyHostBuilder CreateHostBuilder(string[] args) =>
            BlazorWebAssemblyHost.CreateDefaultBuilder()
                .UseBlazorStartup<Startup>();
    }
}
