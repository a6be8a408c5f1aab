/*
 * Emits the static markup that Blazor Server's client script uses to report circuit problems: an
 * unhandled-error panel and a reconnect modal with disconnected, failed and rejected panels.
 * Everything starts hidden; the client reveals the error panel or changes the modal's class as the
 * connection state changes. All text comes from CoreResource keys through the localizer. The
 * component has no parameters or state, so its output varies only with the current culture.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;


namespace SeldeLia.DevKit.Web.Blazor.Server.Components;


public class ConnectionState : ComponentBase
{
    [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Unhandled error panel
        builder.OpenElement(0, "div");
        // Blazor's client looks for the element with this id and shows it when an unhandled error
        // ends the circuit; the inline display:none keeps it hidden until then.
        builder.AddAttribute(1, "id", "blazor-error-ui");
        builder.AddAttribute(2, "class", "reconnect-modal");
        builder.AddAttribute(3, "style", "display:none;");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "cb-flex cb-flex-column cb-min-height-100 cb-justify-center cb-align-center");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "cb-card cb-bg-dark cb-shadow cb-min-height-30 cb-width-responsive");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "cb-card-header cb-text-warning cb-text-center cb-heading-2 cb-padding-3");
        // The title and body are looked up by CoreResource key on each render, so they follow the
        // current UI culture.
        builder.AddContent(10, Localizer[CoreResource.Connection_State_Error_Title]);
        builder.CloseElement();
        // These whitespace strings only add text nodes between elements and have no effect on
        // behaviour.
        builder.AddMarkupContent(11, "\r\n            ");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "cb-card-body cb-bg-dark cb-padding-3 cb-text-center cb-text-light");
        builder.OpenElement(14, "p");
        builder.AddContent(15, Localizer[CoreResource.Connection_State_Error_Content]);
        builder.CloseElement();
        // The warning icon is raw markup and is rendered as-is, without encoding.
        builder.AddMarkupContent(16, "\r\n                <i class=\"bi bi-exclamation-triangle-fill cb-opacity-30\" style=\"font-size:8rem;\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n            ");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "cb-card-footer cb-bg-dark");
        builder.OpenElement(20, "a");
        // A plain onclick string rather than a Blazor event handler, so the reload runs in the
        // browser even after the server circuit is gone.
        builder.AddAttribute(21, "onclick", "location.reload()");
        builder.AddAttribute(22, "class", "cb-btn cb-font-sm cb-btn-warning cb-block");
        builder.AddContent(23, Localizer[CoreResource.Connection_State_Reload_Btn]);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // This final close ends the blazor-error-ui panel; the four before it end the link,
        // footer, card and flex wrapper.
        builder.CloseElement();
        builder.AddMarkupContent(24, "\r\n\r\n");

        // Reconnect modal
        builder.OpenElement(25, "div");
        // Blazor's reconnection script targets this id and swaps its class among show, hide,
        // failed and rejected states; components-reconnect-hide is the starting class.
        builder.AddAttribute(26, "id", "components-reconnect-modal");
        builder.AddAttribute(27, "class", "reconnect-modal components-reconnect-hide");

        // Disconnected state
        builder.OpenElement(28, "div");
        // The disconnected panel; unlike the other panels it has no footer button, so the user can
        // only wait.
        builder.AddAttribute(29, "id", "components-reconnect-modal-show");
        builder.AddAttribute(30, "class", "show");
        // Each state panel carries its own inline display:none, so it stays hidden until a style
        // rule overrides it.
        builder.AddAttribute(31, "style", "display:none;");
        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "cb-flex cb-flex-column cb-min-height-100 cb-justify-center cb-align-center");
        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "cb-card cb-bg-dark cb-shadow cb-min-height-30 cb-width-responsive");
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "cb-card-header cb-text-warning cb-text-center cb-heading-2 cb-padding-3");
        builder.AddContent(38, Localizer[CoreResource.Connection_State_Disconnect_Title]);
        builder.CloseElement();
        builder.AddMarkupContent(39, "\r\n                ");
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "cb-card-body cb-bg-dark cb-padding-3 cb-text-center cb-text-light");
        builder.OpenElement(42, "p");
        builder.AddContent(43, Localizer[CoreResource.Connection_State_Disconnect_Content]);
        builder.CloseElement();
        builder.AddMarkupContent(44, "\r\n                    <i class=\"bi bi-exclamation-triangle-fill cb-opacity-30\" style=\"font-size:8rem;\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // Closes the disconnected panel; its body, card and flex wrapper were closed just before.
        builder.CloseElement();
        builder.AddMarkupContent(45, "\r\n\r\n    ");

        // Reconnection failed state
        builder.OpenElement(46, "div");
        // The failed panel, for when reconnection attempts did not succeed.
        builder.AddAttribute(47, "id", "components-reconnect-modal-failed");
        builder.AddAttribute(48, "class", "failed");
        builder.AddAttribute(49, "style", "display:none;");
        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "cb-flex cb-flex-column cb-min-height-100 cb-justify-center cb-align-center");
        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "cb-card cb-bg-dark cb-shadow cb-min-height-30 cb-width-responsive");
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "cb-card-header cb-text-warning cb-text-center cb-heading-2 cb-padding-3");
        builder.AddContent(56, Localizer[CoreResource.Connection_State_Reconnect_Title]);
        builder.CloseElement();
        builder.AddMarkupContent(57, "\r\n                ");
        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "cb-card-body cb-bg-dark cb-padding-3 cb-text-center cb-text-light");
        builder.OpenElement(60, "p");
        builder.AddContent(61, Localizer[CoreResource.Connection_State_Reject_Content]);
        builder.CloseElement();
        builder.AddMarkupContent(62, "\r\n                    <i class=\"bi bi-exclamation-triangle-fill cb-opacity-30\" style=\"font-size:8rem;\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(63, "\r\n                ");
        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "cb-card-footer cb-bg-dark");
        builder.OpenElement(66, "a");
        // Calls the client's Blazor.reconnect() to try the same circuit again instead of
        // reloading, which keeps the circuit's state if it succeeds.
        builder.AddAttribute(67, "onclick", "window.Blazor.reconnect()");
        builder.AddAttribute(68, "class", "cb-btn cb-font-sm cb-btn-warning cb-block");
        builder.AddContent(69, Localizer[CoreResource.Connection_State_Retry_Btn]);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(70, "\r\n\r\n    ");

        // Reconnection rejected state
        builder.OpenElement(71, "div");
        // The rejected panel, for when the server refuses the circuit; reconnecting cannot help,
        // so its button reloads the page.
        builder.AddAttribute(72, "id", "components-reconnect-modal-rejected");
        builder.AddAttribute(73, "class", "rejected");
        builder.AddAttribute(74, "style", "display:none;");
        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "cb-flex cb-flex-column cb-min-height-100 cb-justify-center cb-align-center");
        builder.OpenElement(77, "div");
        builder.AddAttribute(78, "class", "cb-card cb-bg-dark cb-shadow cb-min-height-30 cb-width-responsive");
        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "cb-card-header cb-text-warning cb-text-center cb-heading-2 cb-padding-3");
        builder.AddContent(81, Localizer[CoreResource.Connection_State_Reject_Title]);
        builder.CloseElement();
        builder.AddMarkupContent(82, "\r\n                ");
        builder.OpenElement(83, "div");
        builder.AddAttribute(84, "class", "cb-card-body cb-bg-dark cb-padding-3 cb-text-center cb-text-light");
        builder.OpenElement(85, "p");
        builder.AddContent(86, Localizer[CoreResource.Connection_State_Reject_Content]);
        builder.CloseElement();
        builder.AddMarkupContent(87, "\r\n                    <i class=\"bi bi-exclamation-triangle-fill cb-opacity-30\" style=\"font-size:8rem;\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(88, "\r\n                ");
        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "cb-card-footer cb-bg-dark");
        builder.OpenElement(91, "a");
        builder.AddAttribute(92, "onclick", "location.reload()");
        builder.AddAttribute(93, "class", "cb-btn cb-font-sm cb-btn-warning cb-block");
        builder.AddContent(94, Localizer[CoreResource.Connection_State_Retry_Btn]);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // Closes the rejected panel after its footer, card and flex wrapper.
        builder.CloseElement();

        // Closes the components-reconnect-modal container opened before the three state panels,
        // keeping open and close calls paired.
        builder.CloseElement();
    }
}
