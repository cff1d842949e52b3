/*
 * Starts the server-side app in memory and checks that a page address returns the host page, which
 * carries a Blazor component marker and the server script.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Xunit;

namespace WebApplication1.Tests
{
    public class HostTests
    {
        [Fact]
        public async Task AnyPageAddressGetsTheHostPageThatStartsTheCircuit()
        {
            using var server = new TestServer(new WebHostBuilder().UseStartup<Startup>());

            var page = await server.CreateClient().GetStringAsync("/listingpage");

            Assert.Contains("<!--Blazor:", page);
            Assert.Contains("_framework/blazor.server.js", page);
        }
    }
}
