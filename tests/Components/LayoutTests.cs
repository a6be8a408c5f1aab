/*
 * Renders SplashScreen and SimpleLayout with bUnit. The splash raises OnStarted at once and
 * OnClosed after its duration. The layout shows its body once the splash has started and links the
 * stylesheet that matches the text direction of the UI culture.
 */
using System.Globalization;
using Blazored.Toast;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using SeldeLia.DevKit.Web.Blazor.Server.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class LayoutTests : LibraryContext
{
    public LayoutTests() => Services.AddBlazoredToast();

    [Fact]
    public void SplashScreen_fires_OnStarted_then_hides_itself_and_fires_OnClosed()
    {
        var events = new List<string>();
        var cut = Render<SplashScreen>(p => p
            .Add(s => s.BrandName, "Example App")
            .Add(s => s.DurationInMilliseconds, 50)
            .Add(s => s.OnStarted, () => events.Add("started"))
            .Add(s => s.OnClosed, () => events.Add("closed")));

        // OnStarted has fired by the time Render returns, but OnClosed comes only after the 50 ms
        // duration. It is therefore polled for up to five seconds, and afterwards the splash
        // renders nothing.
        Assert.Equal(["started"], events);
        Assert.NotEmpty(cut.FindAll(".brand-splash-screen"));
        cut.WaitForAssertion(() => Assert.Equal(["started", "closed"], events), TimeSpan.FromSeconds(5));
        Assert.Empty(cut.Markup.Trim());
    }

    [Theory]
    [InlineData("en", "ltr")]
    [InlineData("fa", "rtl")]
    public void SimpleLayout_shows_its_body_once_the_splash_started_and_links_the_stylesheet_of_the_direction(string culture, string direction)
    {
        // The UI culture is changed for this test and restored in finally, so later tests keep
        // their own culture.
        var previous = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            // HeadOutlet is rendered so the stylesheet link that the layout places in the head can
            // be found; fa is right-to-left and so gets the rtl file.
            var head = Render<HeadOutlet>();
            var cut = Render<SimpleLayout>(p => p.Add(l => l.Body, (RenderFragment)(b => b.AddMarkupContent(0, "<p id=\"page\">page body</p>"))));

            cut.WaitForAssertion(() => Assert.Equal("page body", cut.Find(".simple-card #page").TextContent));
            Assert.Equal("Example App", cut.Find(".simple-app-name").TextContent);
            head.WaitForAssertion(() => Assert.Equal($"css/cb.general.spa.{direction}.min.css", head.Find("link[rel=stylesheet]").GetAttribute("href")));
        }
        finally
        {
            CultureInfo.CurrentUICulture = previous;
        }
    }
}
