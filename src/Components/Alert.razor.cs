/*
 * Renders a status alert as a page title, a header, an icon-and-message body and, unless
 * ShowLinkedButtons is false, a footer of navigation links. Type drives both the colour suffix and
 * the icon through GetAlertColorClass and GetIconClass, which subclasses may override. The
 * footer's second link is picked on every render from the injected current user: guests get a
 * login link, authenticated users a dashboard link.
 */
using SeldeLia.DevKit.Application.Services;
using SeldeLia.DevKit.Core.Resources;
using SeldeLia.DevKit.Web.Blazor.Server.Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;


namespace SeldeLia.DevKit.Web.Blazor.Server.Components;


public class Alert : ComponentBase
{
    [Inject] private IStringLocalizer<CoreResource> CoreLocalizer { get; set; } = null!;
    /// <summary>
    /// Queried inside BuildRenderTree, so the login-or-dashboard choice reflects the user's state
    /// at the time of each render.
    /// </summary>
    [Inject] private ICurrentUser CurrentUser { get; set; } = null!;
    [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;

    /// <summary>
    /// AlertType values not listed in the two helper switches fall back to the warning icon and
    /// colour.
    /// </summary>
    [Parameter] public AlertType Type { get; set; }

    [Parameter]
    public string? Title { get; set; }
    [Parameter]
    public string? Message { get; set; }

    [Parameter]
    public bool ShowLinkedButtons { get; set; } = true;


    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        // Title feeds both the browser tab title here and the visible heading below; a null Title
        // leaves both empty.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, Title)));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        // Header
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "simple-card-header");
        builder.OpenElement(6, "h3");
        // For Type Error this yields the class "simple-card-title text-danger".
        builder.AddAttribute(7, "class", "simple-card-title text-" + GetAlertColorClass());
        builder.AddContent(8, Title);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n\r\n");

        // Body
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "simple-body");
        builder.OpenElement(12, "div");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "simple-status-icon-container");
        builder.OpenElement(15, "i");
        // Here the colour suffix is appended without a prefix, so for Success the class is "bi
        // bi-check-circle simple-status-icon success".
        builder.AddAttribute(16, "class", GetIconClass() + " simple-status-icon " + GetAlertColorClass());
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n        ");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "simple-alert-content text-" + GetAlertColorClass());
        builder.OpenElement(20, "p");
        builder.AddContent(21, Message);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Header and body elements are all closed by this point, so returning early still leaves
        // the render tree balanced.
        if (!ShowLinkedButtons)
            return;

        // Footer with linked buttons
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "simple-footer");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "simple-btn-grid");

        builder.OpenElement(26, "a");
        builder.AddAttribute(27, "href", "/");
        builder.AddAttribute(28, "class", "simple-btn simple-btn-primary");
        builder.AddMarkupContent(29, "<i class=\"bi bi-house me-2\"></i>");
        builder.AddContent(30, CoreLocalizer[CoreResource.Home]);
        builder.CloseElement();

        // Exactly one of the two links follows Home; each branch has its own sequence numbers, so
        // the renderer treats them as distinct frames.
        if (!CurrentUser.IsAuthenticated())
        {
            builder.OpenElement(31, "a");
            builder.AddAttribute(32, "href", "/login");
            builder.AddAttribute(33, "class", "simple-btn simple-btn-outline");
            builder.AddMarkupContent(34, "<i class=\"bi bi-box-arrow-in-right me-2\"></i>");
            builder.AddContent(35, CoreLocalizer[CoreResource.Login]);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(36, "a");
            builder.AddAttribute(37, "href", "/dashboard");
            builder.AddAttribute(38, "class", "simple-btn simple-btn-outline");
            builder.AddMarkupContent(39, "<i class=\"bi bi-person-workspace me-2\"></i>");
            builder.AddContent(40, CoreLocalizer[CoreResource.Dashboard]);
            builder.CloseElement();
        }

        // Closes the button grid, then the footer opened at the start of this section.
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion

    #region Methods

    protected virtual string GetIconClass()
    {
        // Maps the type to an icon class; for example, AlertType.Info gives "bi bi-info-circle".
        return Type switch
        {
            AlertType.Warning => "bi bi-exclamation-triangle",
            AlertType.Error => "bi bi-x-circle",
            AlertType.Success => "bi bi-check-circle",
            AlertType.Info => "bi bi-info-circle",
            _ => "bi bi-exclamation-triangle"
        };
    }

    protected virtual string GetAlertColorClass()
    {
        // Returns only the colour suffix; callers prepend "text-" where a text colour class is
        // wanted.
        return Type switch
        {
            AlertType.Warning => "warning",
            AlertType.Error => "danger",
            AlertType.Success => "success",
            AlertType.Info => "info",
            _ => "warning"
        };
    }

    #endregion
}
