/*
 * Checks the components that leave the page by forced navigation, namely SelectLanguage, Redirect
 * and RedirectToLogin, all starting from the same current address.
 */
using Bunit;
using Bunit.TestDoubles;
using Microsoft.Extensions.DependencyInjection;
using SeldeLia.DevKit.Web.Blazor.Server.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class NavigationTests : LibraryContext
{
    /// <summary>
    /// A current address with a path, a query and a space shows how the return address gets
    /// escaped.
    /// </summary>
    public NavigationTests() =>
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/orders/5?tab=a b");

    [Fact]
    public void SelectLanguage_renders_nothing_with_one_language()
    {
        // With a single configured language, SelectLanguage renders nothing.
        var cut = Render<SelectLanguage>();

        Assert.Empty(cut.Markup.Trim());
    }

    [Fact]
    public void SelectLanguage_navigates_to_setculture_with_the_escaped_current_path()
    {
        Languages.Languages.Add(new() { Code = "fa", Name = "فارسی" });
        var cut = Render<SelectLanguage>();

        Assert.Equal(["English", "فارسی"], cut.FindAll(".dropdown-item").Select(i => i.TextContent));
        cut.FindAll(".dropdown-item")[1].Click();

        // The current address without its leading slash is escaped as a whole, so "orders/5?tab=a
        // b" becomes orders%2F5%3Ftab%3Da%20b after a literal slash. ForceLoad turns it into a
        // full request, so the server endpoint runs.
        Assert.Equal("/setculture?lang=fa&returnUrl=/orders%2F5%3Ftab%3Da%20b", LastNavigation.Uri);
        Assert.True(LastNavigation.Options.ForceLoad);
    }

    [Fact]
    public void Redirect_forces_navigation_to_its_path()
    {
        Render<Redirect>(p => p.Add(r => r.Path, "/logout"));

        Assert.Equal("/logout", LastNavigation.Uri);
        Assert.True(LastNavigation.Options.ForceLoad);
    }

    [Fact]
    public void RedirectToLogin_passes_the_current_page_as_returnUrl()
    {
        Render<RedirectToLogin>();

        Assert.Equal("/login?returnUrl=/orders%2F5%3Ftab%3Da%20b", LastNavigation.Uri);
        Assert.True(LastNavigation.Options.ForceLoad);
    }
}
