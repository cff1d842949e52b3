/*
 * Hosts the shop API and the WebAssembly client in one process. Controllers serialize with
 * Newtonsoft.Json. Responses are compressed, with application/octet-stream added to the default
 * types. The client's files, framework files included, are served as static files. Controllers
 * match by the default route or their own Route attributes, and any remaining address gets the
 * client's index.html.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.AspNetCore.ResponseCompression;

namespace BlazorApp1.Server {
    public class Program {
        public static void Main(string[] args) {
            BuildWebHost(args).Run();
        }

        public static IWebHost BuildWebHost(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                .UseConfiguration(new ConfigurationBuilder()
                    .AddCommandLine(args)
                    .Build())
                .UseStartup<Startup>()
                .Build();
    }

    public class Startup {
        public void ConfigureServices(IServiceCollection services) {
            services.AddMvc().AddNewtonsoftJson();
            services.AddResponseCompression(opts => {
                opts.MimeTypes = ResponseCompressionDefaults.MimeTypes.Concat(
                    new [] {"application/octet-stream"}
                );
            });
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env) {
            // Placed first so every later middleware's response, static files included, can be
            // compressed.
            app.UseResponseCompression();
            if (env.IsDevelopment()) {
                app.UseDeveloperExceptionPage();
                app.UseBlazorDebugging();
            }

            app.UseClientSideBlazorFiles<Client.Startup>();

            app.UseRouting();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapDefaultControllerRoute();
                // Addresses that look like no file and match no controller fall back to
                // index.html, so a reload on a client page still loads the app.
                endpoints.MapFallbackToClientSideBlazor<Client.Startup>("index.html");
            });
        }
    }
}
