/*
 * Integration tests drive the server's JSON API over the inherited http client and check what each
 * endpoint answers. Create calls return a bool, which the tests read as accepted or refused.
 * Removal, buyer totals, concurrent requests and a header echo are each checked. Every test makes
 * fresh ids with NewId so its records don't collide with other stored data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using BlazorApp1.Shared;
using Xunit;

namespace BlazorApp1.Hosted.Tests
{
    public class ServerTests : HostedContext
    {
        /// <summary>
        /// Posts the object as JSON and reads the response body back as a bool, so it only suits
        /// endpoints whose body deserializes to true or false.
        /// </summary>
        private async Task<bool> Post(string uri, object content)
            => await (await http.PostAsJsonAsync(uri, content)).Content.ReadFromJsonAsync<bool>();

        [Fact]
        public async Task AnIdStoredTwiceIsRefused()
        {
            var buyer = new BuyerModel { id = NewId(), name = "Ann" };
            Assert.True(await Post("/api/createbuyer", buyer));
            // The same buyer id a second time must come back false.
            Assert.False(await Post("/api/createbuyer", buyer));

            // StoreProduct has already stored this product, so posting it again is a duplicate.
            var product = await StoreProduct(1);
            Assert.False(await Post("/api/createproduct", product));
        }

        [Fact]
        public async Task RemovingAProductLeavesItOutOfTheListOnce()
        {
            var product = await StoreProduct(3);
            Assert.Contains(product.id, await http.GetFromJsonAsync<List<string>>("/api/getproductlist"));

            Assert.True(await http.GetFromJsonAsync<bool>("/api/removeproduct?id=" + product.id));
            Assert.DoesNotContain(product.id, await http.GetFromJsonAsync<List<string>>("/api/getproductlist"));
            // A second removal of the same id, and a removal of an id never stored, both answer
            // false.
            Assert.False(await http.GetFromJsonAsync<bool>("/api/removeproduct?id=" + product.id));
            Assert.False(await http.GetFromJsonAsync<bool>("/api/removeproduct?id=" + NewId()));
        }

        [Fact]
        public async Task TotalSpentSumsTheBuyersPurchasesRemovedProductsIncluded()
        {
            var buyer = new BuyerModel { id = NewId(), name = "Ann" };
            await Post("/api/createbuyer", buyer);
            var pen = await StoreProduct(2.5);
            var ink = await StoreProduct(4);
            await Post("/api/createpurchase", new PurchaseModel { id = NewId(), buyer = buyer.id, products = new List<string> { pen.id, ink.id } });
            await Post("/api/createpurchase", new PurchaseModel { id = NewId(), buyer = buyer.id, products = new List<string> { pen.id } });
            await Post("/api/createpurchase", new PurchaseModel { id = NewId(), buyer = NewId(), products = new List<string> { ink.id } });
            await http.GetFromJsonAsync<bool>("/api/removeproduct?id=" + pen.id);

            var details = await http.GetFromJsonAsync<BuyerModel>("/api/getbuyerdetails?id=" + buyer.id);

            // Expected 9.0 is 2.5 + 4 from the first purchase plus 2.5 from the second; the other
            // buyer's ink is excluded, and removing the pen doesn't lower the total.
            Assert.Equal(("Ann", 9.0), (details.name, details.totalspent));
        }

        [Fact]
        public async Task PurchasesAndTotalsAskedForAtOnceAllSucceedAndAllCount()
        {
            var buyer = new BuyerModel { id = NewId(), name = "Ann" };
            await Post("/api/createbuyer", buyer);
            var requests = new List<Task<HttpResponseMessage>>();
            // Nothing is awaited inside the loop, so 200 purchase posts and 200 detail reads are
            // all in flight together.
            for (var i = 0; i < 200; i++)
            {
                requests.Add(http.PostAsJsonAsync("/api/createpurchase", new PurchaseModel { id = NewId(), buyer = buyer.id, products = new List<string>() }));
                requests.Add(http.GetAsync("/api/getbuyerdetails?id=" + buyer.id));
            }

            Assert.All(await Task.WhenAll(requests), response => Assert.True(response.IsSuccessStatusCode));
            // Counting only this buyer's purchases keeps other purchases in the list out of the
            // count.
            Assert.Equal(200, (await http.GetFromJsonAsync<List<PurchaseModel>>("/api/getpurchaselist")).Count(p => p.buyer == buyer.id));
        }

        [Fact]
        public async Task Test1CarriesTheHeaderValue()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "/api/test1");
            request.Headers.Add("headervalue", "abc");

            // Contains rather than Equal lets the body wrap the header value in other text.
            Assert.Contains("abc", await (await http.SendAsync(request)).Content.ReadAsStringAsync());
        }
    }
}
