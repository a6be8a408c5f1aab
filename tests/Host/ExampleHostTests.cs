/*
 * Starts the example app in memory with WebApplicationFactory and checks what it gets from the
 * library: the auth cookie, the login redirect, the claims in the cookie ticket, the bundles, the
 * culture switch and the error page. Clients don't follow redirects, so every Location and
 * Set-Cookie header can be read, while cookies are still kept between requests.
 */
using System.Net;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Net.Http.Headers;
using SeldeLia.DevKit.Web.Blazor.Server.CookieAuthentication;
using SeldeLia.DevKit.Web.Blazor.Server.Extensions;
using WebOptimizer;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Host;

/// <summary>
/// The example app as it joins the library: AddBlazorServer / UseBlazorServer and the host's endpoints.
/// </summary>
public class ExampleHostTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    private HttpClient Client() => factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    /// <summary>
    /// Gives the first Set-Cookie header for the named cookie, or null when the response sets none.
    /// </summary>
    private static string? SetCookie(HttpResponseMessage response, string name) =>
        response.Headers.TryGetValues("Set-Cookie", out var values) ? values.FirstOrDefault(v => v.StartsWith(name + "=")) : null;

    [Fact]
    public async Task Login_issues_the_configured_cookie_that_reaches_the_dashboard_and_logout_removes_it()
    {
        var client = Client();

        // Sign-in answers with a redirect to returnUrl and a devkit.auth cookie, which the client
        // sends on later requests, so the dashboard then answers 200.
        var login = await client.PostAsync("/login?returnUrl=/dashboard", new FormUrlEncodedContent(new Dictionary<string, string> { ["name"] = "ada" }));
        Assert.Equal("/dashboard", login.Headers.Location!.OriginalString);
        Assert.NotNull(SetCookie(login, "devkit.auth"));
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/dashboard")).StatusCode);

        var logout = await client.GetAsync("/logout");
        // Sign-out rewrites the cookie to expire at the Unix epoch, after which the dashboard
        // redirects again.
        Assert.Contains("expires=Thu, 01 Jan 1970", SetCookie(logout, "devkit.auth"));
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/dashboard")).StatusCode);

        var overHttps = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, BaseAddress = new Uri("https://localhost") });
        login = await overHttps.PostAsync("/login", new FormUrlEncodedContent(new Dictionary<string, string> { ["name"] = "ada" }));
        Assert.Contains("; secure", SetCookie(login, "devkit.auth"));
    }

    [Fact]
    public async Task Anonymous_dashboard_request_ends_at_login_with_the_return_address()
    {
        var response = await Client().GetAsync("/dashboard");

        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        // An anonymous request is redirected to /login with the requested path in ReturnUrl,
        // escaped as %2Fdashboard.
        Assert.Equal("/login?ReturnUrl=%2Fdashboard", response.Headers.Location!.PathAndQuery);
    }

    [Theory]
    [InlineData("oPeRaToR", "Operator")]
    [InlineData("Customer", "User")]
    [InlineData(" ", null)]
    public async Task Sign_in_cookie_carries_the_user_claims(string userType, string? expectedUserType)
    {
        // Signs in outside a request by putting a fresh HttpContext on the scope's
        // IHttpContextAccessor. The Set-Cookie header it receives is parsed and decrypted with the
        // "Cookies" scheme's ticket format to read the claims.
        await using var scope = factory.Services.CreateAsyncScope();
        var context = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
        scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = context;

        await scope.ServiceProvider.GetRequiredService<ICookieAuthenticationService>()
            .SignInAsync("7", "ada", "ada@example.com", userType, false, ["Admin", "Editor"], ["orders.read"]);

        var cookie = SetCookieHeaderValue.Parse(context.Response.Headers.SetCookie.ToString());
        Assert.Equal("devkit.auth", cookie.Name.ToString());
        var options = factory.Services.GetRequiredService<IOptionsMonitor<CookieAuthenticationOptions>>().Get("Cookies");
        var user = options.TicketDataFormat.Unprotect(cookie.Value.ToString())!.Principal;
        Assert.Equal("ada", user.Identity!.Name);
        Assert.True(user.Identity.IsAuthenticated);
        Assert.Equal("ada@example.com", user.FindFirstValue(ClaimTypes.Email));
        Assert.Equal("7", user.FindFirstValue(ClaimTypes.NameIdentifier));
        Assert.True(user.IsInRole("Admin") && user.IsInRole("Editor"));
        Assert.Equal("orders.read", user.FindFirstValue("Permissions"));
        // The cases show the user type mapping: "oPeRaToR" becomes Operator despite its case, the
        // unknown "Customer" becomes User, and whitespace leaves no UserType claim.
        Assert.Equal(expectedUserType, user.FindFirstValue("UserType"));
    }

    [Fact]
    public async Task Bundles_hold_the_library_scripts_and_styles_and_the_rtl_bootstrap()
    {
        var client = Client();

        var script = await client.GetStringAsync("/js/cb.general.spa.min.js");
        Assert.Contains("localStorageInterop", script);
        Assert.Contains("Bootstrap v5.3.9", script);
        Assert.Contains(".brand-splash-screen{", await client.GetStringAsync("/css/cb.general.spa.ltr.min.css"));
        var rtl = await client.GetStringAsync("/css/cb.general.spa.rtl.min.css");
        // In the rtl bundle float-start floats right, and the icon font is addressed under the
        // library's _content path.
        Assert.Contains(".float-start{float:right", rtl);
        Assert.Contains("_content/SeldeLia.DevKit.Web.Blazor.Server/icons/bootstrap-icons/font/fonts/bootstrap-icons.woff2", rtl);
    }

    [Fact]
    public async Task No_bundle_is_served_when_optimization_is_disabled_or_not_configured()
    {
        var disabled = factory.WithWebHostBuilder(b => b.UseSetting("Optimization:Enabled", "false")).CreateClient();
        Assert.Equal(HttpStatusCode.NotFound, (await disabled.GetAsync("/js/cb.general.spa.min.js")).StatusCode);

        // A builder without configuration gets neither the asset pipeline nor the cookie
        // authentication service from AddBlazorServer, so both depend on their configuration
        // sections.
        var bare = WebApplication.CreateEmptyBuilder(new());
        bare.AddBlazorServer();
        Assert.DoesNotContain(bare.Services, s => s.ServiceType == typeof(IAssetPipeline) || s.ServiceType == typeof(ICookieAuthenticationService));
    }

    [Fact]
    public async Task Setculture_sets_the_culture_cookie_and_the_page_then_links_the_rtl_stylesheet()
    {
        var client = Client();

        var response = await client.GetAsync("/setculture?lang=fa&returnUrl=/dashboard");
        Assert.Equal("/dashboard", response.Headers.Location!.OriginalString);
        // The cookie holds c=fa|uic=fa in URL-encoded form.
        Assert.StartsWith(".AspNetCore.Culture=c%3Dfa%7Cuic%3Dfa;", SetCookie(response, ".AspNetCore.Culture"));

        var home = await client.GetStringAsync("/");
        // The next request carries the cookie, so the page renders in fa and links the rtl
        // stylesheet.
        Assert.Contains("<link href=\"css/cb.general.spa.rtl.min.css\" rel=\"stylesheet\" />", home);
        // Prerendered: the splash screen, not yet the layout's body.
        Assert.Contains("brand-splash-screen", home);
        Assert.DoesNotContain("simple-card", home);
    }

    [Fact]
    public async Task Error_page_renders_the_resource_texts()
    {
        var html = await Client().GetStringAsync("/Error");

        Assert.Contains("<title>Error</title>", html);
        Assert.Contains("<p>An error occurred while processing your request.</p>", html);
        Assert.Contains("<a href=\"/\">Back to home</a>", html);
    }
}
