/*
 * Drives the product form and the product list through bUnit and checks what reaches
 * FakeDatabase.products, a static list that ProductManagementService also works on. The list is
 * cleared when each test instance is built, because it outlives the instance, so counts start from
 * zero.
 */
using System;
using System.Threading.Tasks;
using Bunit;
using BlazorApp1.Data;
using BlazorApp1.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BlazorApp1.Tests
{
    public class ProductTests : BunitContext
    {
        public ProductTests()
        {
            new Startup().ConfigureServices(Services);
            FakeDatabase.products.Clear();
        }

        [Fact]
        public void InsertStoresTheProductAndClearsTheForm()
        {
            var cut = Render<CreateProductPage>();
            cut.FindAll("input")[0].Change("Pen");
            cut.FindAll("input")[1].Change("Ann");
            cut.Find("textarea").Change("blue");
            cut.FindAll("input")[2].Change("9.99");

            cut.Find("button").Click();

            var stored = Assert.Single(FakeDatabase.products);
            Assert.Equal(("Pen", "Ann", "blue", 9.99m), (stored.title, stored.sellername, stored.description, stored.value));
            // An empty bound value may leave no value attribute at all, so a missing attribute
            // counts as empty.
            Assert.Equal("", cut.FindAll("input")[0].GetAttribute("value") ?? "");
            Assert.Equal("0", cut.FindAll("input")[2].GetAttribute("value"));
        }

        [Fact]
        public void AValueThatIsNotANumberLeavesTheValueAtZero()
        {
            var cut = Render<CreateProductPage>();
            cut.FindAll("input")[2].Change("abc");

            cut.Find("button").Click();

            // "abc" does not parse, yet the product is still stored, with value 0.
            Assert.Equal(0m, Assert.Single(FakeDatabase.products).value);
        }

        [Fact]
        public void TheLayoutLinkListsStoredProductsAndDeleteRemovesTheRow()
        {
            var navigation = Services.GetRequiredService<NavigationManager>();
            navigation.NavigateTo("createproductpage");
            var cut = Render<App>();
            cut.FindAll("input")[0].Change("Pen");
            cut.Find("button").Click();
            cut.FindAll("input")[0].Change("Cup");
            cut.Find("button").Click();

            // The layout's link to the list page must be present before navigating there.
            Assert.NotNull(cut.Find("a[href=viewproductspage]"));
            navigation.NavigateTo("viewproductspage");

            // There is one row per stored product in insertion order, so Pen is first. Its delete
            // button removes it and leaves only Cup.
            Assert.Equal(2, cut.FindAll("tr").Count);
            Assert.Contains("Pen", cut.Find("tr").TextContent);
            cut.Find("tr button").Click();
            Assert.Contains("Cup", Assert.Single(cut.FindAll("tr")).TextContent);
        }

        [Fact]
        public async Task DeletingAnUnknownIdGivesFalse()
        {
            var service = Services.GetRequiredService<ProductManagementService>();

            // A random Guid matches no product in the emptied list.
            Assert.False(await service.DeleteProductAsync(Guid.NewGuid()));
        }
    }
}
