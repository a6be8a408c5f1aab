/*
 * Drives CustomAuthorizeRouteView with bUnit through route data for small test pages. Route values
 * must reach page parameters, and a page's own Layout attribute must win over DefaultLayout.
 * Authorize attributes are enforced: a bare attribute needs a signed-in user, Roles needs any
 * listed role, a policy goes through the authorization service, and a combined attribute needs
 * both. A view derived from AuthorizeRouteViewCore must reach the same decisions through its
 * Authorized flag.
 */
using Bunit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using SeldeLia.DevKit.Web.Blazor.Server.Components;
using SeldeLia.DevKit.Web.Blazor.Server.Services;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class RouteViewTests : LibraryContext
{
    /// <summary>
    /// The route view resolves an ICustomComponentActivator, so the library's ComponentActivator is
    /// registered here, as AddBlazorServer also does.
    /// </summary>
    public RouteViewTests() => Services.AddSingleton<ICustomComponentActivator>(new ComponentActivator());

    private string RenderRoute<TPage>(Dictionary<string, object?>? routeValues = null) =>
        Render<CustomAuthorizeRouteView>(p => p
            .Add(v => v.RouteData, new RouteData(typeof(TPage), routeValues ?? []))
            .Add(v => v.DefaultLayout, typeof(DefaultLayout))
            .Add(v => v.NotAuthorized, (RenderFragment<AuthenticationState>)(_ => b => b.AddContent(0, "not authorized"))))
        .Markup;

    [Fact]
    public void Page_without_authorize_shows_with_its_route_values_in_the_default_layout_or_alone()
    {
        // The route value Id fills OpenPage's Id parameter, and DefaultLayout wraps the page in
        // main.default.
        var markup = RenderRoute<OpenPage>(new() { ["Id"] = "42" });

        Assert.Equal("<main class=\"default\"><p>open 42</p></main>", markup);

        // No layout at all, and an optional route value that is absent
        var alone = Render<CustomAuthorizeRouteView>(p => p.Add(v => v.RouteData, new RouteData(typeof(OpenPage), new Dictionary<string, object?> { ["Id"] = null })));
        // Without a DefaultLayout the page renders on its own, and a null route value leaves Id
        // empty.
        Assert.Equal("<p>open </p>", alone.Markup);
    }

    [Fact]
    public void Authorize_needs_a_signed_in_user()
    {
        Assert.Equal("not authorized", RenderRoute<SignedInPage>());

        Auth.SetAuthorized("ada");
        Assert.Contains("signed in", RenderRoute<SignedInPage>());
    }

    [Fact]
    public void Roles_need_any_listed_role()
    {
        Auth.SetAuthorized("ada");
        Assert.Equal("not authorized", RenderRoute<RolePage>());

        // Roles "Admin, Editor" is split at the comma, so either role is enough.
        Auth.SetRoles("Editor");
        Assert.Contains("role", RenderRoute<RolePage>());
    }

    [Fact]
    public void Policy_is_checked_through_the_authorization_service()
    {
        Auth.SetAuthorized("ada");
        Assert.Equal("not authorized", RenderRoute<PolicyPage>());

        // CanEdit alone satisfies PolicyPage but not PolicyRolePage, which also needs the Admin
        // role.
        Auth.SetPolicies("CanEdit");
        Assert.Contains("policy", RenderRoute<PolicyPage>());
        Assert.Equal("not authorized", RenderRoute<PolicyRolePage>());

        Auth.SetRoles("Admin");
        Assert.Contains("policy and role", RenderRoute<PolicyRolePage>());
    }

    [Fact]
    public void Page_layout_wins_over_the_default_layout()
    {
        Assert.Equal("<section class=\"own\"><p>own layout</p></section>", RenderRoute<OwnLayoutPage>());
    }

    [Fact]
    public void AuthorizeRouteViewCore_gives_a_derived_view_the_authorization_of_the_page()
    {
        // CoreRouteView turns the core's decision into a single word, so the decision can be
        // checked apart from CustomAuthorizeRouteView's rendering.
        string RenderCore<TPage>() => Render<CoreRouteView>(p => p.Add(v => v.RouteData, new RouteData(typeof(TPage), new Dictionary<string, object?>()))).Markup;

        Assert.Equal("authorized", RenderCore<OpenPage>());
        Assert.Equal("denied", RenderCore<RolePage>());
        Auth.SetAuthorized("ada").SetRoles("Admin");
        Assert.Equal("authorized", RenderCore<RolePage>());
        // A role does not replace a policy: Admin alone is still denied for PolicyPage.
        Assert.Equal("denied", RenderCore<PolicyPage>());

        // SetRoles with no arguments clears the roles, so the policy alone is denied for
        // PolicyRolePage until Admin is given back.
        Auth.SetPolicies("CanEdit").SetRoles();
        Assert.Equal("denied", RenderCore<PolicyRolePage>());
        Auth.SetRoles("Admin");
        Assert.Equal("authorized", RenderCore<PolicyRolePage>());
    }

    private class CoreRouteView : AuthorizeRouteViewCore
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder) =>
            builder.AddContent(0, IsAuthorizing ? "authorizing" : Authorized ? "authorized" : "denied");
    }

    private class DefaultLayout() : WrapperLayout("main", "default");
    private class OwnLayout() : WrapperLayout("section", "own");

    /// <summary>
    /// Base for the attributed pages below; each renders its text in a paragraph.
    /// </summary>
    private abstract class TextPage(string text) : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddMarkupContent(0, $"<p>{text}</p>");
    }

    private class OpenPage : ComponentBase
    {
        [Parameter] public string? Id { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddMarkupContent(0, $"<p>open {Id}</p>");
    }

    [Authorize] private class SignedInPage() : TextPage("signed in");
    [Authorize(Roles = "Admin, Editor")] private class RolePage() : TextPage("role");
    [Authorize(Policy = "CanEdit")] private class PolicyPage() : TextPage("policy");
    [Authorize(Policy = "CanEdit", Roles = "Admin")] private class PolicyRolePage() : TextPage("policy and role");
    [Layout(typeof(OwnLayout))] private class OwnLayoutPage() : TextPage("own layout");
}
