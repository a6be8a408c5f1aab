/*
 * Shows a modal confirmation box with the caller's message, a divider, a localized prompt, and
 * then Continue and Cancel buttons. It has to be opened through Blazored.Modal, which cascades the
 * BlazoredModalInstance. Both button handlers use that instance to close the modal and report the
 * user's choice to whoever opened it.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components
{
    public class InformationDialog : ComponentBase
    {
        [CascadingParameter] BlazoredModalInstance ModalInstance { get; set; } = default!;

        [Parameter] public string Message { get; set; } = default!;

        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "alert alert-info");
            // Casting to MarkupString makes Blazor insert Message as raw HTML rather than encoded
            // text, so tags inside it become elements.
            builder.AddContent(3, (MarkupString)Message);

            builder.AddMarkupContent(4, "\r\n        <hr>\r\n        ");

            builder.OpenElement(5, "strong");
            builder.AddContent(6, Localizer[CoreResource.Information_Dialog_Message]);
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(7, "\r\n\r\n    ");

            builder.OpenElement(8, "button");

            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Continue));

            builder.AddAttribute(10, "class", "btn f-sm btn-success");
            builder.AddContent(11, Localizer[CoreResource.Information_Dialog_Continue_Btn]);
            builder.CloseElement();

            builder.AddMarkupContent(12, "\r\n    ");

            builder.OpenElement(13, "button");

            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));

            builder.AddAttribute(15, "class", "btn f-sm btn-warning");
            builder.AddContent(16, Localizer[CoreResource.Information_Dialog_Cancel_Btn]);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Closes the modal with a successful result carrying true, so the awaiting caller sees a
        /// non-cancelled result.
        /// </summary>
        private async Task Continue()
        {
            await ModalInstance.CloseAsync(ModalResult.Ok(true));
        }

        /// <summary>
        /// Closes the modal as cancelled, so the caller's awaited result reports cancellation
        /// instead of Ok.
        /// </summary>
        private async Task Cancel()
        {
            await ModalInstance.CancelAsync();
        }
    }
}
