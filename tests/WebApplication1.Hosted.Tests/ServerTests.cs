/*
 * Runs the hosted WebApplication1 server in memory with TestServer and checks its player
 * endpoints. It also checks the server's fallback to the client's index page. A new server is
 * built for each test and disposed after it. Player stats are read with the JSON client helpers
 * into the shared item types.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Http.Json;
using System.Runtime.Loader;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using WebApplication1.Server;
using WebApplication1.Server.DataLogic;
using WebApplication1.Shared;
using Xunit;

namespace WebApplication1.Hosted.Tests
{
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Static web assets give the server the client's files, as a Development start does.
        /// </summary>
        private readonly TestServer server = new TestServer(new WebHostBuilder().UseStartup<Startup>().UseStaticWebAssets());

        /// <summary>
        /// xUnit calls Dispose after each test, which shuts that test's server down.
        /// </summary>
        public void Dispose() => server.Dispose();

        [Fact]
        public async Task PlayersListHasTheSixPlayers()
        {
            var json = await server.CreateClient().GetStringAsync("/retrieveplayerslist");

            // The JSON uses lower-case member names, and the list starts with player 1.
            Assert.StartsWith("[{\"name\":\"John dow\",\"id\":1},", json);
            Assert.Equal(6, (await server.CreateClient().GetFromJsonAsync<PlayerListItem[]>("/retrieveplayerslist")).Length);
        }

        [Fact]
        public async Task PlayerStatsAreThoseOfThePlayerAskedFor()
        {
            var stats = await server.CreateClient().GetFromJsonAsync<PlayerStatisticsItem>("/retrieveplayerstats?id=3");

            Assert.Equal((3, 1300, 134000.0, 468.0, new DateTime(2017, 12, 25)),
                (stats.playerid, stats.totaltournaments, stats.totalwinnings, stats.totalinthemoney, stats.datestarted));
            // lastrefresh must fall within the minute before this check, measured in UTC.
            Assert.InRange(stats.lastrefresh, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
        }

        [Theory]
        [InlineData("/retrieveplayerstats?id=99")]
        [InlineData("/retrieveplayerstats")]
        public async Task AnIdThatNoPlayerHasIsNotFound(string address)
        {
            // Both an id that no player has and a missing id give 404.
            Assert.Equal(HttpStatusCode.NotFound, (await server.CreateClient().GetAsync(address)).StatusCode);
        }

        /// <summary>
        /// The players load once per process, so a fresh load context reads them under the culture.
        /// </summary>
        [Fact]
        public async Task ThePlayersStartDatesAreReadUnderADayFirstCulture()
        {
            // The second argument makes the load context collectible. The type is fetched by name
            // because it is not the type the test compiles against.
            var players = new AssemblyLoadContext("day-first", true).LoadFromAssemblyPath(typeof(Players).Assembly.Location).GetType(typeof(Players).FullName);
            var culture = CultureInfo.CurrentCulture;
            // The culture is set before the call, since the freshly loaded type parses its dates
            // on that first read.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                // The static method is called by reflection with id 1. Under en-GB its start date
                // reads as 20 August 2005.
                var stats = await (Task<PlayerStatisticsItem>)players.GetMethod("RetrievePlayerStatistics").Invoke(null, new object[] { 1 });

                Assert.Equal(new DateTime(2005, 8, 20), stats.datestarted);
            }
            finally
            {
                // Restored in finally so a failing assertion cannot leave the culture changed for
                // later tests.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("/")]
        [InlineData("/some/client/page")]
        public async Task OtherAddressesGetTheClientsIndexPage(string address)
        {
            var page = await server.CreateClient().GetStringAsync(address);

            // Both the root and an unknown path get the page that hosts the WebAssembly client.
            Assert.Contains("<app>", page);
            Assert.Contains("_framework/blazor.webassembly", page);
        }
    }
}
