using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Bunit;
using BlazorApp1.Shared;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BlazorApp1.Hosted.Tests
{
    /// <summary>
    /// Renders the client's pages with an HttpClient into a TestServer built on the server's own
    /// Startup. The server's store is static, so each test makes its own ids.
    /// </summary>
    public abstract class HostedContext : BunitContext
    {
        protected readonly TestServer server = new TestServer(new WebHostBuilder().UseStartup<BlazorApp1.Server.Startup>());
        protected readonly HttpClient http;

        protected HostedContext()
        {
            http = server.CreateClient();
            Services.AddSingleton(http);
            JSInterop.Mode = JSRuntimeMode.Loose;
            DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        }

        protected static string NewId() => Guid.NewGuid().ToString();

        protected async Task<ProductModel> StoreProduct(double value)
        {
            var product = new ProductModel { id = NewId(), name = "product " + value, description = "d", value = value, available = true };
            Assert.True(await (await http.PostAsJsonAsync("/api/createproduct", product)).Content.ReadFromJsonAsync<bool>());
            return product;
        }

        protected override void Dispose(bool disposing)
        {
            server.Dispose();
            base.Dispose(disposing);
        }
    }
}
