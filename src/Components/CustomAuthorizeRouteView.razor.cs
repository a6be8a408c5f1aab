/*
 * Routes to a page component only after checking the page's AuthorizeAttribute entries against the
 * cascaded authentication state. OnParametersSetAsync awaits that state, runs IsAuthorizedAsync
 * and clears IsAuthorizing. BuildRenderTree then shows the authorizing content, the page wrapped
 * in its layout, the bare page, or the not-authorized content. The layout comes from the injected
 * activator, falling back to DefaultLayout, and receives the page as its Body fragment, with every
 * route value passed as a parameter.
 */
using SeldeLia.DevKit.Core.Resources;
using SeldeLia.DevKit.Web.Blazor.Server.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using System.Reflection;
using System.Security.Claims;


namespace SeldeLia.DevKit.Web.Blazor.Server.Components;


public class CustomAuthorizeRouteView : ComponentBase
{
    [Inject] private IAuthorizationService AuthorizationService { get; set; } = null!;
    [Inject] private ICustomComponentActivator ComponentActivator { get; set; } = null!;
    [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;
    /// <summary>
    /// If no authentication state is cascaded, OnParametersSetAsync skips the check and the
    /// component keeps rendering the authorizing content.
    /// </summary>
    [CascadingParameter] private Task<AuthenticationState> AuthenticationState { get; set; } = null!;

    [Parameter] public RouteData RouteData { get; set; } = null!;
    [Parameter] public Type DefaultLayout { get; set; } = null!;
    [Parameter] public RenderFragment<AuthenticationState>? NotAuthorized { get; set; }
    [Parameter] public RenderFragment? Authorizing { get; set; }

    protected bool Authorized { get; set; }
    protected bool IsAuthorizing { get; set; } = true;

    /// <summary>
    /// Holds the last awaited state for NotAuthorized; it starts as an unauthenticated, empty
    /// principal.
    /// </summary>
    private AuthenticationState _currentAuthenticationState = new(new ClaimsPrincipal());
    /// <summary>
    /// Recomputed on each access, so the activator is asked again every time this is read during
    /// rendering.
    /// </summary>
    private Type EffectiveLayoutType => GetEffectiveLayoutType();


    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (IsAuthorizing)
        {
            if (Authorizing != null)
            {
                builder.AddContent(0, Authorizing);
                return;
            }
            builder.AddMarkupContent(1, "<div>Authorizing...</div>");
            return;
        }

        if (Authorized)
        {
            // This is null only when the activator finds no layout for the page and DefaultLayout
            // is also unset; the page then renders without a layout.
            if (EffectiveLayoutType != null)
            {
                // Render the page inside its layout, cascading this route view to the children
                builder.OpenComponent<CascadingValue<CustomAuthorizeRouteView>>(2);
                builder.AddComponentParameter(3, "Value", this);
                builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(layoutBuilder =>
                {
                    layoutBuilder.OpenComponent<DynamicComponent>(5);
                    layoutBuilder.AddComponentParameter(6, "Type", EffectiveLayoutType);
                    // The layout gets a single Body parameter holding the page fragment built by
                    // GetPageContent.
                    layoutBuilder.AddComponentParameter(7, "Parameters", GetLayoutParameters());
                    layoutBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<DynamicComponent>(8);
            builder.AddComponentParameter(9, "Type", RouteData.PageType);
            builder.AddComponentParameter(10, "Parameters", GetRouteParameters());
            builder.CloseComponent();
            return;
        }

        if (NotAuthorized != null)
        {
            builder.AddContent(11, NotAuthorized(_currentAuthenticationState));
            return;
        }
        builder.AddMarkupContent(12, "<div>Not authorized</div>");
    }

    #endregion

    #region Life Cycles

    protected override async Task OnParametersSetAsync()
    {
        if (AuthenticationState != null)
        {
            var authenticationState = await AuthenticationState;
            _currentAuthenticationState = authenticationState;
            Authorized = await IsAuthorizedAsync(authenticationState);
            IsAuthorizing = false;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Checks if the current user is authorized to access the page
    /// </summary>
    private async Task<bool> IsAuthorizedAsync(AuthenticationState authenticationState)
    { 
        // Check for AuthorizeAttribute on the page
        var authorizeAttributes = RouteData.PageType.GetCustomAttributes<AuthorizeAttribute>();

        // If no authorization attributes, allow access
        if (!authorizeAttributes.Any())
            return true;

        var user = authenticationState.User;

        // Every attribute must pass, and the first failing check returns false. Within one
        // attribute, a named policy and a roles list are both enforced.
        foreach (var attribute in authorizeAttributes)
        {
            // Check policy-based authorization
            if (!string.IsNullOrEmpty(attribute.Policy))
            {
                var authResult = await AuthorizationService.AuthorizeAsync(user, attribute.Policy);
                if (!authResult.Succeeded)
                    return false;
            }

            // Check role-based authorization, also when a policy is named
            if (!string.IsNullOrEmpty(attribute.Roles))
            {
                // Roles within one attribute are alternatives: with Roles = "Admin, Editor" the
                // parts trim to Admin and Editor, and membership in either one passes.
                var roles = attribute.Roles.Split(',').Select(r => r.Trim());
                if (!roles.Any(user.IsInRole))
                    return false;
            }

            // If no specific policy or roles, just check if user is authenticated
            if (string.IsNullOrEmpty(attribute.Policy) && string.IsNullOrEmpty(attribute.Roles))
            {
                if (user.Identity?.IsAuthenticated != true)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Gets the effective layout type, preferring the page's layout over the default
    /// </summary>
    private Type GetEffectiveLayoutType()
    {
        var pageLayout = ComponentActivator.GetLayoutType(RouteData.PageType);
        return pageLayout ?? DefaultLayout;
    }

    /// <summary>
    /// Gets the parameters to pass to the layout component
    /// </summary>
    private Dictionary<string, object> GetLayoutParameters()
    {
        return new Dictionary<string, object>
        {
            ["Body"] = GetPageContent()
        };
    }

    private RenderFragment GetPageContent()
    {
        return builder =>
        {
            // Render the component with all route parameters
            builder.OpenComponent(0, RouteData.PageType);
            foreach (var routeValue in RouteData.RouteValues)
            {
                // Reusing one sequence number inside a loop is acceptable to the renderer; each
                // route value becomes a page parameter named by its key.
                builder.AddAttribute(1, routeValue.Key, routeValue.Value);
            }
            builder.CloseComponent();
        };
    }

    /// <summary>
    /// Gets the parameters to pass to the page component
    /// </summary>
    private Dictionary<string, object> GetRouteParameters()
    {
        // Copies the route values into the parameter dictionary that DynamicComponent expects when
        // no layout is used.
        return RouteData.RouteValues.ToDictionary(
            kvp => kvp.Key,
            kvp => kvp.Value!
        );
    }

    #endregion
}
