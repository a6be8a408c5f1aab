using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests;

/// <summary>
/// A test layout that wraps the page body in one element with a class, so a test sees which layout ran.
/// </summary>
public abstract class WrapperLayout(string element, string cssClass) : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, element);
        builder.AddAttribute(1, "class", cssClass);
        builder.AddContent(2, Body);
        builder.CloseElement();
    }
}
