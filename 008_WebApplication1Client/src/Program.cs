/*
 * Browser entry point: builds the WebAssembly host with its default services, an HttpClient among
 * them, lets Startup configure it, then runs it.
 */
using Microsoft.AspNetCore.Blazor.Hosting;

namespace WebApplication1.Client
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
