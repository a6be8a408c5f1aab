/*
 * Base class for the component tests. Its constructor registers localization, application settings
 * named "Example App", the language list, a scoped current user and bUnit's fake authorization,
 * and it puts JS interop in loose mode. Derived tests use Auth to set the user and LastNavigation
 * to read the first entry in the navigation history.
 */
using Bunit;
using Bunit.TestDoubles;
using Microsoft.Extensions.DependencyInjection;
using SeldeLia.DevKit.Application.Services;
using SeldeLia.DevKit.Contracts.Models;
using SeldeLia.DevKit.Web.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests;

/// <summary>
/// A bUnit context with the services the library's components inject, registered as a host does.
/// </summary>
public abstract class LibraryContext : BunitContext
{
    protected LibraryContext()
    {
        Services.AddLocalization();
        Services.AddSingleton(new ApplicationSettings { Localized = { Name = "Example App" } });
        Services.AddSingleton(Languages);
        Services.AddScoped<ICurrentUser, CurrentUser>();
        Auth = AddAuthorization();
        // Loose mode answers unplanned JS calls with default values instead of failing the test.
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    protected BunitAuthorizationContext Auth { get; }

    /// <summary>
    /// The initializer runs before the constructor body, so this is the instance registered as a
    /// singleton, and a test that edits it changes what components see.
    /// </summary>
    protected LocalizationSettings Languages { get; } = new() { Languages = [new() { Code = "en", Name = "English" }] };

    protected NavigationHistory LastNavigation => Services.GetRequiredService<BunitNavigationManager>().History.First();
}
