/*
 * Renders BlazorApp1 pages and calculators with bUnit, using a service container filled by the
 * app's own Startup. Each calculator test types values and clicks the button for one unknown. It
 * then reads the solved value back from that input's bound value attribute. The navigation test
 * goes through App and the NavigationManager, not the target page alone.
 */
using Bunit;
using BlazorApp1.Pages.AdvancedPages;
using BlazorApp1.Pages.Calculators;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BlazorApp1.Tests
{
    public class PageTests : BunitContext
    {
        public PageTests()
        {
            // Registers the services the app uses so that injected pages can render. xUnit builds
            // a new instance, and so a new container, for each test.
            new Startup().ConfigureServices(Services);
        }

        [Fact]
        public void AdvancedPage1ShowsItsParameter()
        {
            var cut = Render<AdvancedPage1WithParams>(p => p.Add(x => x.param1, "hello"));

            Assert.Contains("This is the advanced page 1", cut.Markup);
            Assert.Contains("parameter: hello", cut.Markup);
        }

        [Fact]
        public void AdvancedPage2ShowsTheParameterOnlyWhenGiven()
        {
            Assert.DoesNotContain("parameter:", Render<AdvancedPage2>().Markup);
            // The page is rendered twice. Without param1 no "parameter:" text may appear, and with
            // it the value is shown.
            Assert.Contains("parameter: abc", Render<AdvancedPage2>(p => p.Add(x => x.param1, "abc")).Markup);
        }

        [Fact]
        public void AgeCalculatorDividesDaysBy365AndRecalculatesWhenToChanges()
        {
            var cut = Render<AgeCalculator>();
            cut.FindAll("input")[0].Change("1965-12-15");
            cut.FindAll("input")[1].Change("2025-12-15");
            // 1965-12-15 to 2025-12-15 is 60·365 + 15 leap days = 21915 days, and 21915 / 365 =
            // 60.04109589041096.
            Assert.Contains("Age: 60.04109589041096", cut.Markup);

            // The button sets the end date to today, so the age from the earlier dates must no
            // longer show.
            cut.Find("button").Click();

            Assert.Equal(System.DateTime.Now.ToString("yyyy-MM-dd"), cut.FindAll("input")[1].GetAttribute("value"));
            Assert.DoesNotContain("Age: 60.04109589041096", cut.Markup);
        }

        [Fact]
        public void AgeCalculatorKeepsTheBirthDateWhenItsInputIsCleared()
        {
            var cut = Render<AgeCalculator>();
            cut.FindAll("input")[1].Change("2025-12-15");
            cut.FindAll("input")[0].Change("1965-12-15");

            // Clearing the birth date input keeps the earlier date, so the same age still shows.
            cut.FindAll("input")[0].Change("");

            Assert.Contains("Age: 60.04109589041096", cut.Markup);
        }

        [Fact]
        public void Page2ButtonOpensPage1ThroughTheApp()
        {
            Services.GetRequiredService<NavigationManager>().NavigateTo("page2");
            // App's router picks the page from the address set just before, so the button's
            // navigation shows up as a route change.
            var cut = Render<App>();

            cut.Find("button").Click();

            Assert.EndsWith("/page1", Services.GetRequiredService<NavigationManager>().Uri);
            Assert.Contains("Basic page 1", cut.Markup);
        }

        [Fact]
        public void CylinderSolvesAreaThenRadiusThenHeight()
        {
            var cut = Render<CylinderSurfaceAreaCalculator>();
            cut.Find("input[placeholder=r]").Change("1");
            cut.Find("input[placeholder=h]").Change("1");
            cut.Find("p:nth-of-type(3) button").Click();
            // With r = 1 and h = 1, A = 2πr² + 2πrh = 4π = 12.566370614359172.
            Assert.Equal("12.566370614359172", cut.Find("input[placeholder=A]").GetAttribute("value"));

            cut.Find("input[placeholder=r]").Change("0");
            // The solve buttons sit in the third, fourth and sixth paragraphs. Here r comes back
            // as 1 from A = 4π and h = 1.
            cut.Find("p:nth-of-type(4) button").Click();
            Assert.Equal("1", cut.Find("input[placeholder=r]").GetAttribute("value"));

            cut.Find("input[placeholder=h]").Change("0");
            cut.Find("p:nth-of-type(6) button").Click();
            Assert.Equal("1", cut.Find("input[placeholder=h]").GetAttribute("value"));
        }

        [Fact]
        public void TrapezoidShowsItsArea()
        {
            var cut = Render<TrapezoidAreaCalculator>();
            cut.Find("input[placeholder=a]").Change("3");
            cut.Find("input[placeholder=b]").Change("5");
            cut.Find("input[placeholder=h]").Change("4");

            cut.Find("button").Click();

            // (3 + 5) / 2 · 4 = 16, shown at the start of the first paragraph, before the formula.
            Assert.StartsWith("<p>16 = (", cut.Markup);
        }

        [Fact]
        public void TriangleSolvesEachValueFromTheOtherTwo()
        {
            var cut = Render<TriangleAreaCalculator>();
            cut.Find("input[placeholder=h]").Change("4");
            cut.Find("input[placeholder=b]").Change("6");
            cut.FindAll("button")[0].Click();
            // 4 · 6 / 2 = 12. The next two buttons solve h and b back from A = 12.
            Assert.Equal("12", cut.Find("input[placeholder=A]").GetAttribute("value"));

            cut.Find("input[placeholder=h]").Change("0");
            cut.FindAll("button")[1].Click();
            Assert.Equal("4", cut.Find("input[placeholder=h]").GetAttribute("value"));

            cut.Find("input[placeholder=b]").Change("0");
            cut.FindAll("button")[2].Click();
            Assert.Equal("6", cut.Find("input[placeholder=b]").GetAttribute("value"));
        }
    }
}
