/*
 * Adds the physical directory at libraryPath to the file providers that Razor runtime compilation
 * searches, so Razor files stored there can be located and compiled at runtime.
 */
using Microsoft.AspNetCore.Mvc.Razor.RuntimeCompilation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;

namespace SeldeLia.DevKit.Web.Blazor.Server.Extensions;

public static class RazorFileProviderExtensions
{
    public static void AddRazorFileProvider(this IServiceCollection services, string libraryPath)
    {
        services.Configure<MvcRazorRuntimeCompilationOptions>(options =>
        {
            options.FileProviders.Add(new PhysicalFileProvider(libraryPath));
        });
    }
}
