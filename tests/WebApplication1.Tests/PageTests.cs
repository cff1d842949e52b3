/*
 * Renders WebApplication1 pages and components with bUnit and checks several things: the team
 * score counters, route and query parameters, the sales line total and the listing entry. Score
 * reads the first label in a panel, which holds that team's points.
 */
using AngleSharp.Dom;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using WebApplication1.Pages;
using Xunit;

namespace WebApplication1.Tests
{
    public class PageTests : BunitContext
    {
        private static string Score(IElement panel) => panel.QuerySelector("label").TextContent;

        [Fact]
        public void EachTeamPanelCountsItsOwnScoreAndFauls()
        {
            var cut = Render<Main>();
            foreach (var button in new[] { "Add 2 pt", "Add 3 pt", "Add 1 pt", "Add faul" })
                cut.FindAll("div")[0].QuerySelectorAll("button").First(b => b.TextContent == button).Click();

            var panels = cut.FindAll("div");
            // 2 + 3 + 1 = 6 in the first panel, while the second keeps 0 points and 0 fauls.
            Assert.Equal("6", Score(panels[0]));
            Assert.Contains("Total fauls: 1", panels[0].TextContent);
            Assert.Equal("0", Score(panels[1]));
            Assert.Contains("Total fauls: 0", panels[1].TextContent);
        }

        [Fact]
        public void ReboundsAndBlocksAreCountedApartFromPoints()
        {
            var cut = Render<TeamComponenent>();
            cut.FindAll("button").First(b => b.TextContent == "Add rebound").Click();
            cut.FindAll("button").First(b => b.TextContent == "Add block").Click();
            cut.FindAll("button").First(b => b.TextContent == "Add block").Click();

            // Rebounds and blocks add no points.
            Assert.Equal("0", Score(cut.Find("p")));
            Assert.Contains("Total rebounds: 1", cut.Markup);
            Assert.Contains("Total blocks: 2", cut.Markup);
            Assert.Contains("Total fauls: 0", cut.Markup);
        }

        [Fact]
        public void TestPageShowsTheTestComponentParameter()
        {
            var cut = Render<TestPage>();

            Assert.Contains("New test page", cut.Markup);
            Assert.Contains("this is the test paramater for test component", cut.Markup);
        }

        [Fact]
        public void TestPage1ShowsBothRouteParameters()
        {
            var cut = Render<TestPage1>(p => p.Add(x => x.param1, "alpha").Add(x => x.param2, "beta"));

            // The four paragraphs alternate between a label and its value.
            Assert.Equal(new[] { "Parameter 1", "alpha", "Parameter 2", "beta" }, cut.FindAll("p").Select(p => p.TextContent));
        }

        /// <summary>
        /// %20 decodes to a space, and a query value that is absent shows as empty text.
        /// </summary>
        [Theory]
        [InlineData("TestPage2?param1=x%20y&param2=z", "x y", "z")]
        [InlineData("TestPage2?param1=x", "x", "")]
        [InlineData("TestPage2", "", "")]
        public void TestPage2ReadsItsQuery(string address, string param1, string param2)
        {
            // The address is set before rendering because the page reads its query as it renders.
            Services.GetRequiredService<NavigationManager>().NavigateTo(address);

            var cut = Render<TestPage2>();

            Assert.Equal(new[] { "Parameter 1", param1, "Parameter 2", param2 }, cut.FindAll("p").Select(p => p.TextContent));
        }

        [Fact]
        public void SalesItemAddsTheTaxPercentToTheValueAndTakesAClearedFieldAsZero()
        {
            var cut = Render<WebApplication1.Pages.Components.SalesItem>(p => p.Add(x => x._itemid, "line1"));
            cut.FindAll("input")[1].Change("200");
            cut.FindAll("input")[2].Change("25");
            // 200 plus 25 % of 200 gives 250, shown in the ninth paragraph.
            Assert.Equal("250", cut.FindAll("p")[8].TextContent);

            cut.FindAll("input")[1].Change("");

            // A cleared value field counts as 0, so the total drops to 0.
            Assert.Equal("0", cut.FindAll("p")[8].TextContent);
        }

        [Fact]
        public void ListingPageShowsItsEntry()
        {
            var cut = Render<ListingPage>();

            // The entry's middle field is empty.
            Assert.Equal(new[] { "tst", "", "6.6" }, cut.FindAll("p").Select(p => p.TextContent));
        }
    }
}
