/*
 * Runs the example app in memory through WebApplicationFactory and checks two library services as
 * the app registers them. The first test registers component overrides, gives the scope an
 * anonymous user and renders the library's route view with HtmlRenderer. It expects the override
 * page and its own layout to replace the routed page and the default layout. The second test swaps
 * IJSRuntime for a dictionary-backed one that answers the local storage calls, then checks the
 * anonymous user's id and active chat through it.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using SeldeLia.DevKit.Web.Blazor.Server.Attributes;
using SeldeLia.DevKit.Web.Blazor.Server.Components;
using SeldeLia.DevKit.Web.Blazor.Server.Services;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Host;

/// <summary>
/// The library's services as the example registers them through AddBlazorServer.
/// </summary>
public class ExampleServicesTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    [Fact]
    public async Task ReplaceBaseComponent_override_is_rendered_in_place_of_its_base_with_its_layout()
    {
        // Overrides are registered from OverridePage's assembly on the root provider, which the
        // class fixture shares across this class's tests.
        factory.Services.GetRequiredService<ICustomComponentActivator>().RegisterOverridesFromAssembly(typeof(OverridePage));
        await using var scope = factory.Services.CreateAsyncScope();
        var services = scope.ServiceProvider;
        ((IHostEnvironmentAuthenticationStateProvider)services.GetRequiredService<AuthenticationStateProvider>())
            .SetAuthenticationState(Task.FromResult(new AuthenticationState(new ClaimsPrincipal())));
        // The renderer draws on this scope's services, so the route view reads the authentication
        // state set just above. An empty ClaimsPrincipal has no authenticated identity, which
        // makes the user anonymous.
        await using var renderer = new HtmlRenderer(services, services.GetRequiredService<ILoggerFactory>());

        // HtmlRenderer accepts render calls only on its own dispatcher, so the render and the HTML
        // read both run inside InvokeAsync.
        var html = await renderer.Dispatcher.InvokeAsync(async () =>
        {
            // The route names OriginalPage and asks for SimpleLayout as the default; the expected
            // markup shows the override replacing the page and its own Layout attribute winning
            // over the default.
            var output = await renderer.RenderComponentAsync<CustomAuthorizeRouteView>(ParameterView.FromDictionary(new Dictionary<string, object?>
            {
                [nameof(CustomAuthorizeRouteView.RouteData)] = new RouteData(typeof(OriginalPage), new Dictionary<string, object?>()),
                [nameof(CustomAuthorizeRouteView.DefaultLayout)] = typeof(SimpleLayout),
            }));
            return output.ToHtmlString();
        });

        // Only the override's paragraph inside OverrideLayout's div may appear, with no markup
        // from the original page or SimpleLayout.
        Assert.Equal("<div class=\"override-layout\"><p>override</p></div>", html);
    }

    [Fact]
    public async Task AnonymousUserService_keeps_one_id_and_the_active_chat_in_local_storage()
    {
        // A derived host registers the dictionary fake as IJSRuntime with scoped lifetime, so each
        // scope gets its own store and the assertion below expects the service's writes in this
        // scope's instance.
        var host = factory.WithWebHostBuilder(b => b.ConfigureTestServices(s => s.AddScoped<IJSRuntime, BrowserLocalStorage>()));
        await using var scope = host.Services.CreateAsyncScope();
        var service = scope.ServiceProvider.GetRequiredService<AnonymousUserService>();

        // The id must parse as a GUID, come back unchanged on a second call and sit in storage
        // under its key.
        var id = await service.GetOrCreateUserIdAsync();
        Assert.True(Guid.TryParse(id, out _));
        Assert.Equal(id, await service.GetOrCreateUserIdAsync());
        Assert.Equal(id, ((BrowserLocalStorage)scope.ServiceProvider.GetRequiredService<IJSRuntime>()).Items["cb_anonymous_user_id"]);

        // A whitespace-only chat id does not replace the stored one, so "chat-1" is still read
        // back.
        await service.SetUserActiveChatIdAsync("chat-1");
        await service.SetUserActiveChatIdAsync(" ");
        Assert.Equal("chat-1", await service.GetUserActiveChatIdAsync());
    }

    /// <summary>
    /// The browser side of component.js's localStorageInterop, over a dictionary.
    /// </summary>
    private class BrowserLocalStorage : IJSRuntime
    {
        /// <summary>
        /// Public so the test can check what the service stored.
        /// </summary>
        public Dictionary<string, string> Items { get; } = [];

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args)
        {
            // Each of the three calls passes the storage key as its first argument.
            var key = (string)args![0]!;
            // The setItem branch yields the stored string as its result and removeItem a bool; any
            // other identifier throws, so an unexpected call fails the test.
            object? result = identifier switch
            {
                "localStorageInterop.getItem" => Items.GetValueOrDefault(key),
                "localStorageInterop.setItem" => Items[key] = (string)args[1]!,
                "localStorageInterop.removeItem" => Items.Remove(key),
                _ => throw new InvalidOperationException(identifier)
            };
            // A result that is not a TValue, such as the null for a missing key, comes back as
            // default.
            return ValueTask.FromResult(result is TValue value ? value : default!);
        }

        /// <summary>
        /// The token is ignored because every call is answered at once.
        /// </summary>
        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args) =>
            InvokeAsync<TValue>(identifier, args);
    }
}

/// <summary>
/// The page the route points at; it renders only an "original" paragraph.
/// </summary>
public class OriginalPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddMarkupContent(0, "<p>original</p>");
}

/// <summary>
/// Marked to replace its base wherever the base is routed and to carry its own layout; the first
/// test expects this type's markup and layout.
/// </summary>
[ReplaceBaseComponent]
[Layout(typeof(OverrideLayout))]
public class OverridePage : OriginalPage
{
    protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddMarkupContent(0, "<p>override</p>");
}

/// <summary>
/// Wraps the body in a div with class override-layout so the test can see this layout ran.
/// </summary>
public class OverrideLayout() : WrapperLayout("div", "override-layout");
