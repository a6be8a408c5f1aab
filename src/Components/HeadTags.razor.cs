/*
 * Writes a fixed block of head elements: charset, viewport, theme colours, favicon and touch
 * icons, a web manifest link and a robots directive.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components;

public class HeadTags : ComponentBase
{
    [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Added as raw markup in one frame, so the tags are emitted without encoding and the
        // output is identical on every render; changing a tag means editing this string.
        builder.AddMarkupContent(0,
            "<meta charset=\"utf-8\">\r\n" +
            "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">\r\n" +
            "<meta name=\"msapplication-TileColor\" content=\"#3B32FF\">\r\n" +
            "<meta name=\"theme-color\" content=\"#3B32FF\">\r\n" +
            "<link rel=\"icon\" href=\"/favicon.ico\" type=\"image/x-icon\">\r\n" +
            "<link rel=\"apple-touch-icon\" sizes=\"180x180\" href=\"/images/favicon/apple-touch-icon.png\">\r\n" +
            "<link rel=\"icon\" type=\"image/png\" sizes=\"32x32\" href=\"/images/favicon/favicon-32x32.png\">\r\n" +
            "<link rel=\"icon\" type=\"image/png\" sizes=\"16x16\" href=\"/images/favicon/favicon-16x16.png\">\r\n" +
            "<link rel=\"manifest\" href=\"/site.webmanifest\">\r\n" +
            "<meta name=\"robots\" content=\"index, follow\">");
    }
}
