/*
 * Two extension methods read the "Optimization" configuration section. The registration method
 * adds WebOptimizer bundles and copies the caching flags from settings; the other method adds the
 * WebOptimizer middleware. Both return without doing anything when the section is missing or
 * Enabled is false, so with the same configuration they are skipped in the same cases.
 */
namespace SeldeLia.DevKit.Web.Blazor.Server.Optimization;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;

using Microsoft.Extensions.DependencyInjection;
using System.Linq;

internal static class WebOptimizationConfiguration
{
    public static void AddWebOptimization(this WebApplicationBuilder builder)
    {
        WebOptimizationSettings? optimizationSettings = builder.Configuration.GetSection("Optimization").Get<WebOptimizationSettings>();
        if (optimizationSettings is null)
        {
            return;
        }
        if (!optimizationSettings.Enabled)
        {
            return;
        }
        //refer to WebOptimizer library docs for more instructins
        builder.Services.AddWebOptimizer(
                pipeline =>
                {
                    // The built-in template bundles are added first, followed by any extra bundles
                    // listed in settings, in that order.
                    foreach (OptimizationBundleModel jsBundle in Enumerable.Concat(JsBundleTemplate.GetBundledJsFiles(), optimizationSettings.BundledJsFiles))
                    {
                        pipeline.AddJavaScriptBundle(jsBundle.BundledFile, jsBundle.FilesToBundle);
                    }
                    foreach (OptimizationBundleModel cssBundle in Enumerable.Concat(CssBundleTemplate.GetBundledCssFiles(), optimizationSettings.BundledCssFiles))
                    {
                        pipeline.AddCssBundle(cssBundle.BundledFile, cssBundle.FilesToBundle);
                    }
                },
                option =>
                {
                    // These caching and empty-bundle options come straight from configuration; no
                    // defaults are applied here.
                    option.EnableCaching = optimizationSettings.EnableCaching;
                    option.EnableDiskCache = optimizationSettings.EnableDiskCache;
                    option.EnableMemoryCache = optimizationSettings.EnableMemoryCache;
                    option.AllowEmptyBundle = optimizationSettings.AllowEmptyBundle;
                });
    }
    public static void UseWebOptimization(this WebApplication app)
    {
        // The same section is read again, so the middleware is added only under the same
        // conditions as the registration above.
        WebOptimizationSettings? optimizationSettings = app.Configuration.GetSection("Optimization").Get<WebOptimizationSettings>();
        if (optimizationSettings is null)
        {
            return;
        }
        if (!optimizationSettings.Enabled)
        {
            return;
        }
        //service is enabled, so we will use it
        //make sure to use this middleware before request dynamic routing 
        //and other middleware that completes the response
        app.UseWebOptimizer();
    }
}
