/*
 * Drives the hosted client's pages end to end. Each test renders a page with bUnit against the
 * in-process server. It types and clicks through the markup, waits for the asynchronous HTTP round
 * trips and the re-renders they cause, and then checks both the page markup and the server's
 * stored data through the API.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;
using AngleSharp.Dom;
using Bunit;
using BlazorApp1.Client.Pages;
using BlazorApp1.Shared;
using Xunit;

namespace BlazorApp1.Hosted.Tests
{
    public class PageTests : HostedContext
    {
        /// <summary>
        /// Single throws when no row or several rows hold the id; inside WaitForAssertion, that
        /// means keep waiting.
        /// </summary>
        private static IElement Row(IRenderedComponent<CreatePurchasePage> cut, string id)
            => cut.FindAll("div[style*=background-color]").Single(d => d.TextContent.Contains(id));

        /// <summary>
        /// Rows still fetching their details re-render the page, so the select click and the
        /// colour check wait for them.
        /// </summary>
        private static void Select(IRenderedComponent<CreatePurchasePage> cut, string id, string colour)
        {
            // The click runs on the renderer's dispatcher, so it doesn't interleave with a row's
            // own re-render.
            cut.InvokeAsync(() => Row(cut, id).QuerySelector("button").Click());
            cut.WaitForAssertion(() => Assert.Contains(colour, Row(cut, id).GetAttribute("style")));
        }

        [Fact]
        public async Task CreateBuyerStoresTheBuyerAndClearsTheForm()
        {
            // The fresh id keeps the name unique, so the later Contains can only match this test's
            // buyer.
            var name = "Ann " + NewId();
            var cut = Render<CreateBuyerPage>();
            cut.Find("input").Change(name);

            cut.Find("button").Click();

            // The form counts as cleared once the input has lost its value attribute, which
            // happens after the post finishes.
            cut.WaitForAssertion(() => Assert.Null(cut.Find("input").GetAttribute("value")));
            var names = new List<string>();
            // The list endpoint returns only ids, so each name needs its own details request.
            foreach (var id in await http.GetFromJsonAsync<List<string>>("/api/getbuyerlist"))
                names.Add((await http.GetFromJsonAsync<BuyerModel>("/api/getbuyerdetails?id=" + id)).name);
            Assert.Contains(name, names);
        }

        [Fact]
        public async Task CreateProductListsStoredProductsSubmitsAndDeletes()
        {
            // Stored through the API before rendering, so the page's list fetch must show it.
            var stored = await StoreProduct(2.5);
            var cut = Render<CreateProductPage>();
            cut.WaitForAssertion(() => Assert.Contains("id: " + stored.id, cut.Markup));
            Assert.Contains("title: product 2.5", cut.Markup);

            cut.FindAll("input")[0].Change("Pen");
            cut.FindAll("input")[1].Change("blue");
            cut.FindAll("input")[2].Change("2.5");
            cut.Find("button").Click();
            // The value field reading 0 shows the form reset after its submit.
            cut.WaitForAssertion(() => Assert.Equal("0", cut.FindAll("input")[2].GetAttribute("value")));

            // The product's delete button is four sibling elements after its id paragraph, so this
            // walk depends on that exact markup order.
            await cut.InvokeAsync(() => cut.FindAll("p").First(p => p.TextContent == "id: " + stored.id)
                .NextElementSibling.NextElementSibling.NextElementSibling.NextElementSibling.QuerySelector("button").Click());
            cut.WaitForAssertion(() => Assert.DoesNotContain("id: " + stored.id, cut.Markup));
            // The product must also be gone from the server's list of available products, not only
            // from the page.
            Assert.DoesNotContain(stored.id, await http.GetFromJsonAsync<List<string>>("/api/getproductlist"));
        }

        [Fact]
        public async Task CreatePurchaseSumsTheSelectedProductsIntoTheBuyersTotal()
        {
            var buyer = new BuyerModel { id = NewId(), name = "Bob" };
            await http.PostAsJsonAsync("/api/createbuyer", buyer);
            var pen = await StoreProduct(2.5);
            var ink = await StoreProduct(4);
            var cut = Render<CreatePurchasePage>();
            // Right after render, both lists show their empty messages; rows appear only after the
            // refresh buttons below.
            Assert.Contains("No buyers found", cut.Markup);
            Assert.Contains("No products found", cut.Markup);

            cut.FindAll("button").First(b => b.TextContent == "Refresh buyers").Click();
            cut.FindAll("button").First(b => b.TextContent == "Refresh products").Click();
            cut.WaitForAssertion(() => { Row(cut, buyer.id); Row(cut, pen.id); Row(cut, ink.id); });
            // #ffd800 marks an unselected row and #4cff00 a selected one, so the three ink clicks
            // select, deselect and reselect it.
            Assert.Contains("#ffd800", Row(cut, buyer.id).GetAttribute("style"));
            Select(cut, buyer.id, "#4cff00");
            Select(cut, pen.id, "#4cff00");
            Select(cut, ink.id, "#4cff00");
            Select(cut, ink.id, "#ffd800");
            Select(cut, ink.id, "#4cff00");

            cut.FindAll("button").First(b => b.TextContent == "Create purchase").Click();
            // Polls the server until this buyer's purchase is stored, so the refresh below reads
            // the new total.
            await cut.WaitForAssertionAsync(async () => Assert.Contains(await http.GetFromJsonAsync<List<PurchaseModel>>("/api/getpurchaselist"), p => p.buyer == buyer.id));
            cut.FindAll("button").First(b => b.TextContent == "Refresh buyers").Click();

            // 6.5 is pen 2.5 plus ink 4, with ink counted once despite its three clicks.
            cut.WaitForAssertion(() => Assert.Contains("<p>6.5</p>", Row(cut, buyer.id).InnerHtml));
        }

        [Fact]
        public void CreatePurchaseAlertsWhenTheServerCannotBeReached()
        {
            var cut = Render<CreatePurchasePage>();
            // Disposing the server makes every later request fail, so the create click must end in
            // an alert through JS interop.
            server.Dispose();

            cut.FindAll("button").First(b => b.TextContent == "Create purchase").Click();

            cut.WaitForAssertion(() => JSInterop.VerifyInvoke("alert"));
        }

        [Fact]
        public async Task PurchaseLookupShowsEachPurchasesProductsOnceAcrossRenders()
        {
            var pen = await StoreProduct(2.5);
            var purchase = new PurchaseModel { id = NewId(), buyer = NewId(), datecreated = System.DateTime.UtcNow, products = new List<string> { pen.id } };
            await http.PostAsJsonAsync("/api/createpurchase", purchase);
            var cut = Render<PurchaseLookupPage>();
            IRenderedComponent<BlazorApp1.Client.Components.PurchaseComponent> row = null;
            // Picks this purchase's row out of purchases stored by other tests in the same store.
            cut.WaitForAssertion(() => row = cut.FindComponents<BlazorApp1.Client.Components.PurchaseComponent>().Single(c => c.Instance.id == purchase.id));
            row.WaitForAssertion(() => Assert.Contains("total: 2.5", row.Markup));
            var renders = row.RenderCount;

            cut.Render();

            // Waiting for two more renders of the row lets the work started by the page re-render
            // finish before the product line and total are checked again.
            row.WaitForState(() => row.RenderCount >= renders + 2);
            Assert.Single(row.FindAll("p"), p => p.TextContent == "id: " + pen.id);
            Assert.Contains("total: 2.5", row.Markup);
        }

        [Fact]
        public void SimpleRequestsShowTheServersAnswers()
        {
            var cut = Render<SimpleRequestPage>();
            cut.FindAll("button")[0].Click();
            // The fourth paragraph holds the first request's answer.
            cut.WaitForAssertion(() => Assert.Contains("tst", cut.FindAll("p")[3].TextContent));

            cut.FindAll("button")[1].Click();
            // The paragraphs from the fifth on must show 1, test object and 2.5, the fields of the
            // test controller's built object.
            cut.WaitForAssertion(() => Assert.Equal(new[] { "1", "test object", "2.5" }, cut.FindAll("p").Skip(4).Select(p => p.TextContent)));

            cut.FindAll("button")[2].Click();
            // The third button must end with the same three values.
            cut.WaitForAssertion(() => Assert.Equal(new[] { "1", "test object", "2.5" }, cut.FindAll("p").Skip(4).Select(p => p.TextContent)));
        }

        [Fact]
        public void ComplexRequestShowsWhatCameBackFromTheFormPost()
        {
            var cut = Render<ComplexRequestPage>();
            cut.FindAll("button")[0].Click();
            // After the first button, the fourth paragraph holds test object.
            cut.WaitForAssertion(() => Assert.Equal("test object", cut.FindAll("p")[3].TextContent));

            cut.FindAll("button")[1].Click();

            // After the form post, the paragraphs from the third on list a, b and c as they came
            // back.
            cut.WaitForAssertion(() => Assert.Equal(new[] { "1", "test object", "2.5" }, cut.FindAll("p").Skip(2).Select(p => p.TextContent)));
        }
    }
}
