// Stand-in for the hosting part of the 2019 Microsoft.AspNetCore.Blazor package, which no registry
// serves: the calls that the apps' Program and Startup make, handed on to WebAssemblyHostBuilder
// of Microsoft.AspNetCore.Components.WebAssembly.
using System;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Builder;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.AspNetCore.Blazor.Hosting
{
    public static class BlazorWebAssemblyHost
    {
        /// <summary>
        /// Registers the HttpClient with the app's base address, which the components inject.
        /// </summary>
        public static IWebAssemblyHostBuilder CreateDefaultBuilder()
        {
            var builder = WebAssemblyHostBuilder.CreateDefault();
            builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
            return new WebAssemblyHostBuilderAdapter(builder);
        }

        /// <summary>
        /// Starts the host without blocking the one WebAssembly thread.
        /// </summary>
        public static void Run(this WebAssemblyHost host)
        {
            _ = host.RunAsync();
        }
    }

    public interface IWebAssemblyHostBuilder
    {
        IWebAssemblyHostBuilder UseBlazorStartup<TStartup>();
        WebAssemblyHost Build();
    }

    internal class WebAssemblyHostBuilderAdapter : IWebAssemblyHostBuilder, IComponentsApplicationBuilder
    {
        private readonly WebAssemblyHostBuilder builder;

        public WebAssemblyHostBuilderAdapter(WebAssemblyHostBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// The startup class has no interface: its ConfigureServices and Configure are found by
        /// name, as the old host did.
        /// </summary>
        public IWebAssemblyHostBuilder UseBlazorStartup<TStartup>()
        {
            var startup = Activator.CreateInstance<TStartup>();
            typeof(TStartup).GetMethod("ConfigureServices")?.Invoke(startup, new object[] { builder.Services });
            typeof(TStartup).GetMethod("Configure")?.Invoke(startup, new object[] { this });
            return this;
        }

        public WebAssemblyHost Build() => builder.Build();

        public void AddComponent<TComponent>(string domElementSelector) where TComponent : IComponent
        {
            builder.RootComponents.Add<TComponent>(domElementSelector);
        }
    }
}

namespace Microsoft.AspNetCore.Components.Builder
{
    public interface IComponentsApplicationBuilder
    {
        void AddComponent<TComponent>(string domElementSelector) where TComponent : IComponent;
    }
}
