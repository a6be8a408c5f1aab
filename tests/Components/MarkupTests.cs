/*
 * Renders three small markup components and checks their fixed output: the element ids and classes
 * that Blazor's client script uses for error and reconnection display, the head meta tags and
 * links, and the loading spinner's classes.
 */
using Bunit;
using SeldeLia.DevKit.Web.Blazor.Server.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class MarkupTests : LibraryContext
{
    [Fact]
    public void ConnectionState_has_the_ids_the_Blazor_client_looks_up_with_localized_texts()
    {
        var cut = Render<ConnectionState>();

        // The error bar starts hidden by an inline style; Blazor's client script shows it when an
        // unhandled error occurs.
        Assert.Equal("display:none;", cut.Find("#blazor-error-ui").GetAttribute("style"));
        // The reconnect modal starts with the hide class, and its show, failed and rejected
        // children each carry their own localized text.
        Assert.Contains("components-reconnect-hide", cut.Find("#components-reconnect-modal").ClassName);
        Assert.Contains("Connection lost", cut.Find("#components-reconnect-modal > #components-reconnect-modal-show").TextContent);
        Assert.Contains("Reconnection failed", cut.Find("#components-reconnect-modal > #components-reconnect-modal-failed").TextContent);
        Assert.Equal("window.Blazor.reconnect()", cut.Find("#components-reconnect-modal-failed a").GetAttribute("onclick"));
        Assert.Contains("Connection rejected", cut.Find("#components-reconnect-modal > #components-reconnect-modal-rejected").TextContent);
        Assert.Equal("Reload", cut.Find("#blazor-error-ui a").TextContent);
    }

    [Fact]
    public void HeadTags_renders_the_head_meta_and_links()
    {
        var cut = Render<HeadTags>();

        Assert.Equal("utf-8", cut.Find("meta[charset]").GetAttribute("charset"));
        Assert.Equal("width=device-width, initial-scale=1.0", cut.Find("meta[name=viewport]").GetAttribute("content"));
        Assert.Equal("/site.webmanifest", cut.Find("link[rel=manifest]").GetAttribute("href"));
    }

    [Fact]
    public void ComponentLoading_appends_its_css_class_to_the_spinner()
    {
        // The given CssClass follows spinner-border after one space, giving "spinner-border
        // text-danger".
        var cut = Render<ComponentLoading>(p => p.Add(c => c.CssClass, "text-danger"));

        Assert.Equal("spinner-border text-danger", cut.Find("[role=status]").ClassName);
        Assert.Equal("Loading...", cut.Find(".visually-hidden").TextContent);
    }
}
