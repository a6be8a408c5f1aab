/*
 * Renders Alert with bUnit and checks that its type selects the icon and colour classes and that
 * its footer links follow the sign-in state.
 */
using Bunit;
using SeldeLia.DevKit.Web.Blazor.Server.Components;
using SeldeLia.DevKit.Web.Blazor.Server.Helpers;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class AlertTests : LibraryContext
{
    /// <summary>
    /// For example, AlertType.Error must give the heading class text-danger and the icon class "bi
    /// bi-x-circle simple-status-icon danger".
    /// </summary>
    [Theory]
    [InlineData(AlertType.Warning, "bi-exclamation-triangle", "warning")]
    [InlineData(AlertType.Error, "bi-x-circle", "danger")]
    [InlineData(AlertType.Success, "bi-check-circle", "success")]
    [InlineData(AlertType.Info, "bi-info-circle", "info")]
    public void Shows_title_message_icon_and_colour_for_its_type(AlertType type, string icon, string colour)
    {
        var cut = Render<Alert>(p => p.Add(a => a.Type, type).Add(a => a.Title, "Oops").Add(a => a.Message, "Something happened"));

        Assert.Equal("Oops", cut.Find("h3").TextContent);
        Assert.Contains("text-" + colour, cut.Find("h3").ClassName);
        Assert.Equal($"bi {icon} simple-status-icon {colour}", cut.Find("i.simple-status-icon").ClassName);
        Assert.Equal("Something happened", cut.Find(".simple-alert-content p").TextContent);
    }

    [Fact]
    public void Signed_out_user_gets_home_and_login_links()
    {
        // With no parameters the footer is shown and no user is signed in, so the second link
        // leads to the login page.
        var cut = Render<Alert>();

        var links = cut.FindAll(".simple-footer a").Select(a => (a.GetAttribute("href"), a.TextContent)).ToList();
        Assert.Equal([("/", "Home"), ("/login", "Login")], links);
    }

    [Fact]
    public void Signed_in_user_gets_home_and_dashboard_links()
    {
        // Once a user counts as signed in, the login link gives way to the dashboard link, and the
        // home link stays first.
        Auth.SetAuthorized("ada");

        var cut = Render<Alert>();

        var links = cut.FindAll(".simple-footer a").Select(a => (a.GetAttribute("href"), a.TextContent)).ToList();
        Assert.Equal([("/", "Home"), ("/dashboard", "Dashboard")], links);
    }

    [Fact]
    public void No_footer_without_linked_buttons()
    {
        // ShowLinkedButtons set to false drops the whole footer element, not just its links.
        var cut = Render<Alert>(p => p.Add(a => a.ShowLinkedButtons, false));

        Assert.Empty(cut.FindAll(".simple-footer"));
    }
}
