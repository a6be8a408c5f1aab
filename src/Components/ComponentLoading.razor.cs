/*
 * Renders a centred loading spinner inside a full-width row, with a visually hidden status label
 * for screen readers.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;


namespace SeldeLia.DevKit.Web.Blazor.Server.Components;


public class ComponentLoading : ComponentBase
{
    [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;

    /// <summary>
    /// Appended after spinner-border, so by default the spinner is coloured with text-primary; any
    /// other class string takes its place.
    /// </summary>
    [Parameter] public string CssClass { get; set; } = "text-primary";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row mb-1 position-relative");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex justify-content-center align-items-center w-100 height-md-70 height-xs-55");
        builder.OpenElement(4, "div");
        // An empty CssClass leaves a trailing space in the class value, which browsers ignore.
        builder.AddAttribute(5, "class", "spinner-border " + CssClass);
        builder.AddAttribute(6, "role", "status");
        builder.AddMarkupContent(7, "<span class=\"visually-hidden\">Loading...</span>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
