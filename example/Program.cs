/*
 * Runs an example Blazor Server app on the library. AddBlazorServer and UseBlazorServer bring in
 * the library's services and bundles, and the "Localization" and "ApplicationSettings" sections
 * are bound and registered as singletons. The configured language codes drive request
 * localization. Minimal endpoints provide a login form, a sign-in post, sign-out and a culture
 * switch, and each one that acts ends in a local redirect.
 */
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Localization;
using SeldeLia.DevKit.Application.Services;
using SeldeLia.DevKit.Contracts.Models;
using SeldeLia.DevKit.Web.Blazor.Server.CookieAuthentication;
using SeldeLia.DevKit.Web.Blazor.Server.Example.Components;
using SeldeLia.DevKit.Web.Blazor.Server.Extensions;
using SeldeLia.DevKit.Web.Localization;

var builder = WebApplication.CreateBuilder(args);

builder.AddBlazorServer();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddRazorPages();

// The stand-ins for the maker's sibling packages, from configuration.
var localizationSettings = builder.Configuration.GetSection("Localization").Get<LocalizationSettings>() ?? new();
builder.Services.AddSingleton(localizationSettings);
builder.Services.AddSingleton(builder.Configuration.GetSection("ApplicationSettings").Get<ApplicationSettings>() ?? new());
builder.Services.AddScoped<ICurrentUser, CurrentUser>();

var app = builder.Build();

// The first configured language becomes the default culture, so at least one must be configured;
// an empty list makes cultures[0] throw at startup.
var cultures = localizationSettings.Languages.Select(l => l.Code).ToArray();
app.UseRequestLocalization(options => options.SetDefaultCulture(cultures[0]).AddSupportedCultures(cultures).AddSupportedUICultures(cultures));
app.UseBlazorServer();
app.UseStaticFiles();
app.UseAntiforgery();

// The host's endpoints that the library's links lead to.
app.MapGet("/login", (string? returnUrl) => Results.Content(
    $"""
    <!DOCTYPE html>
    <html><body>
    <form method="post" action="/login?returnUrl={UrlEncoder.Default.Encode(returnUrl ?? "/")}">
        <label>Name <input name="name" required /></label>
        <button type="submit">Sign in</button>
    </form>
    </body></html>
    """, "text/html"));

app.MapPost("/login", async (HttpContext context, ICookieAuthenticationService authentication, string? returnUrl) =>
{
    var name = (await context.Request.ReadFormAsync())["name"].ToString();
    // The posted name serves as both identifier and display name, with an empty email and user
    // type "User", and every sign-in here gets the Admin role.
    await authentication.SignInAsync(name, name, "", "User", false, ["Admin"]);
    // LocalRedirect throws for an address that is not local, so returnUrl can only lead within the
    // site; without one the user lands on the root.
    return Results.LocalRedirect(returnUrl ?? "/");
});

app.MapGet("/logout", async (ICookieAuthenticationService authentication) =>
{
    await authentication.SignOutAsync();
    return Results.LocalRedirect("/");
});

app.MapGet("/setculture", (HttpContext context, string lang, string? returnUrl) =>
{
    // Writes the cookie that request localization reads on later requests; for lang=fa its value
    // is c=fa|uic=fa, setting both culture and UI culture.
    context.Response.Cookies.Append(CookieRequestCultureProvider.DefaultCookieName,
        CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(lang)));
    return Results.LocalRedirect(returnUrl ?? "/");
});

app.MapRazorPages();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

app.Run();
