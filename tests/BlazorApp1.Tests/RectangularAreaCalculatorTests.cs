/*
 * Checks that RectangularAreaCalculator writes its history to localStorage only while the checkbox
 * is ticked. It also checks that a new render loads the history back. A getItem setup that returns
 * the string taken from the last setItem call acts as the page reload.
 */
using System.Linq;
using Bunit;
using BlazorApp1.Pages.Calculators;
using Xunit;

namespace BlazorApp1.Tests
{
    public class RectangularAreaCalculatorTests : BunitContext
    {
        /// <summary>
        /// The localStorage key for the history. getItem is set up for this key only.
        /// </summary>
        private const string Key = "rectareacalculationhistory";

        public RectangularAreaCalculatorTests()
        {
            new Startup().ConfigureServices(Services);
            // Loose mode makes JS calls with no setup return defaults, so the first render's
            // getItem finds no saved history.
            JSInterop.Mode = JSRuntimeMode.Loose;
        }

        [Fact]
        public void SavedCalculationsComeBackAfterAReloadAndPickRestoresOne()
        {
            var cut = Render<RectangularAreaCalculator>();
            cut.Find("input[placeholder=a]").Change("3");
            cut.Find("input[placeholder=b]").Change("4");
            cut.FindAll("button")[0].Click();
            Assert.Equal("12", cut.Find("input[placeholder=A]").GetAttribute("value"));
            // The checkbox is still unticked, so this calculation is not saved.
            Assert.Empty(JSInterop.Invocations["localStorage.setItem"]);

            cut.Find("input[type=checkbox]").Change(true);
            cut.FindAll("button")[0].Click();
            cut.Find("input[placeholder=a]").Change("5");
            cut.FindAll("button")[0].Click();
            Assert.Equal(2, cut.FindAll("button").Count(b => b.TextContent == "Pick"));

            // Argument 1 of setItem is the written value. The last call holds both saved entries,
            // A = 12 and A = 20.
            var stored = (string)JSInterop.Invocations["localStorage.setItem"].Last().Arguments[1];
            JSInterop.Setup<string>("localStorage.getItem", Key).SetResult(stored);
            var reloaded = Render<RectangularAreaCalculator>();
            Assert.Contains("A: 12", reloaded.Markup);
            Assert.Contains("A: 20", reloaded.Markup);

            // The first Pick puts a = 3, b = 4 and A = 12 back into the inputs.
            reloaded.FindAll("button").First(b => b.TextContent == "Pick").Click();
            Assert.Equal("12", reloaded.Find("input[placeholder=A]").GetAttribute("value"));
            Assert.Equal("3", reloaded.Find("input[placeholder=a]").GetAttribute("value"));
            Assert.Equal("4", reloaded.Find("input[placeholder=b]").GetAttribute("value"));
        }

        [Fact]
        public void AStoredHistoryThatDoesNotDeserializeLeavesTheHistoryEmpty()
        {
            JSInterop.Setup<string>("localStorage.getItem", Key)
                .SetResult(System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("<NotAHistory />")));

            var cut = Render<RectangularAreaCalculator>();

            // The value is Base64 text but does not deserialize into a history, so no Pick buttons
            // appear.
            Assert.DoesNotContain("Pick", cut.Markup);
        }
    }
}
