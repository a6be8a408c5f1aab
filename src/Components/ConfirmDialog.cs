/*
 * Renders the body of a Blazored modal that asks the user to confirm: the caller's Message sits in
 * a warning alert with a localized prompt, followed by localized confirm and cancel buttons.
 * Confirm closes the cascaded modal with an Ok result carrying true, and Cancel cancels it.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Blazored.Modal;
using Blazored.Modal.Services;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components;

public class ConfirmDialog : ComponentBase
{
    /// <summary>
    /// Cascaded by the enclosing Blazored modal; both button handlers call through it.
    /// </summary>
    [CascadingParameter] private BlazoredModalInstance ModalInstance { get; set; }
    
    [Parameter] public string Message { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so Blazor's diffing can match frames across renders;
        // keep them unique when adding elements.
        builder.OpenElement(0, "div");

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "alert alert-warning");
        // AddContent HTML-encodes Message, unlike the raw markup added next.
        builder.AddContent(3, Message);
        builder.AddMarkupContent(4, " \r\n        <hr>\r\n        ");
        builder.OpenElement(5, "strong");
        builder.AddContent(6, Localizer[CoreResource.Confirm_Dialog_Message].Value);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(7, "\r\n\r\n    ");

        builder.OpenElement(8, "button");
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
        builder.AddAttribute(10, "class", "btn f-sm btn-danger");
        builder.AddContent(11, Localizer[CoreResource.Confirm_Dialog_Confirm_Btn].Value);
        builder.CloseElement();

        builder.AddMarkupContent(12, "\r\n    ");

        builder.OpenElement(13, "button");
        builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
        builder.AddAttribute(15, "class", "btn f-sm btn-warning");
        builder.AddContent(16, Localizer[CoreResource.Confirm_Dialog_Cancel_Btn].Value);
        builder.CloseElement();

        builder.CloseElement();
    }

    private async Task Confirm()
    {
        // The caller awaiting the modal's result receives a non-cancelled result whose data is
        // true.
        await ModalInstance.CloseAsync(ModalResult.Ok(true));
    }

    private async Task Cancel()
    {
        // Yields a cancelled result, letting the caller tell dismissal from confirmation.
        await ModalInstance.CancelAsync();
    }

	[Inject] private IStringLocalizer<CoreResource> Localizer { get; set; }
}
