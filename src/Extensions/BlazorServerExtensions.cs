using Blazored.Toast;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using SeldeLia.DevKit.Web.Blazor.Server.CookieAuthentication;
using SeldeLia.DevKit.Web.Blazor.Server.Optimization;
using SeldeLia.DevKit.Web.Blazor.Server.Services;

namespace SeldeLia.DevKit.Web.Blazor.Server.Extensions;

public static class BlazorServerExtensions
{
    /// <summary>
    /// Registers what the library's components and services need. Cookie authentication and web
    /// optimization follow the "CookieAuthentication" and "Optimization" configuration sections.
    /// </summary>
    public static WebApplicationBuilder AddBlazorServer(this WebApplicationBuilder builder)
    {
        var services = builder.Services;
        services.AddLocalization();
        services.AddHttpContextAccessor();
        services.AddAuthentication().AddCookieAuthentication(services, builder.Configuration);
        services.AddAuthorization();
        services.AddCascadingAuthenticationState();

        // One activator serves both Blazor's component creation and the route view's layout lookup.
        services.AddSingleton<ComponentActivator>();
        services.AddSingleton<ICustomComponentActivator>(sp => sp.GetRequiredService<ComponentActivator>());
        services.AddSingleton<IComponentActivator>(sp => sp.GetRequiredService<ComponentActivator>());

        services.AddScoped<LocalStorageService>();
        services.AddScoped<AnonymousUserService>();
        services.AddScoped<MessageService>();
        services.AddBlazoredToast();

        builder.AddWebOptimization();
        return builder;
    }

    /// <summary>
    /// Call before static files, so the bundles are served by WebOptimizer.
    /// </summary>
    public static WebApplication UseBlazorServer(this WebApplication app)
    {
        app.UseWebOptimization();
        return app;
    }
}
