/*
 * Decides whether the current user may see the routed page, for subclasses that render from the
 * two protected flags. Each time parameters are set, the cascaded authentication state is awaited.
 * The page type's AuthorizeAttribute instances are then checked in turn against the authorization
 * service and the user's roles. The result is stored in Authorized before IsAuthorizing is
 * cleared. Every attribute must pass, and a page with none is open to all.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System.Reflection;
using System.Security.Claims;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components;

    public abstract class AuthorizeRouteViewCore : ComponentBase
    {
        [Inject]
        private IAuthorizationService AuthorizationService { get; set; } = default!;

        [CascadingParameter]
        private Task<AuthenticationState> AuthenticationState { get; set; } = default!;

        [Parameter]
        public RouteData RouteData { get; set; } = default!;

        [Parameter]
        public Type? DefaultLayout { get; set; }

        /// <summary>
        /// Gets or sets the content to display if the user fails the authorization rules
        /// declared on the routed page.
        /// </summary>
        [Parameter]
        public RenderFragment<AuthenticationState>? NotAuthorized { get; set; }

        [Parameter]
        public RenderFragment? Authorizing { get; set; }

        /// <summary>
        /// Gets whether there is outstanding work required to determine the authorization state.
        /// </summary>
        protected bool IsAuthorizing { get; private set; } = true;

        /// <summary>
        /// Gets a flag that indicates whether the user is currently authorized.
        /// </summary>
        protected bool Authorized { get; private set; }

        /// <summary>
        /// If no authentication state cascades in, neither flag changes, so IsAuthorizing keeps its
        /// initial true.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (AuthenticationState != null)
            {
                var authenticationState = await AuthenticationState;
                Authorized = await IsAuthorizedAsync(authenticationState);
                IsAuthorizing = false;
            }
        }

        private async Task<bool> IsAuthorizedAsync(AuthenticationState authenticationState)
        {
            var pageAttributes = RouteData.PageType.GetCustomAttributes<AuthorizeAttribute>();

            if (!pageAttributes.Any())
            {
                return true;
            }

            var user = authenticationState.User;

            foreach (var attribute in pageAttributes)
            {
                // Policy-based authorization
                if (!string.IsNullOrEmpty(attribute.Policy))
                {
                    if (!(await AuthorizationService.AuthorizeAsync(user, attribute.Policy)).Succeeded)
                    {
                        return false;
                    }

                    // A passed policy with no roles settles this attribute, so the authentication
                    // check below is skipped for it.
                    if (string.IsNullOrEmpty(attribute.Roles))
                    {
                        continue;
                    }
                }

                // Role-based authorization
                if (!string.IsNullOrEmpty(attribute.Roles))
                {
                    // For example, Roles "Admin, Editor" yields "Admin" and "Editor". One matching
                    // role is enough, and a match also skips the authentication check.
                    var allowedRoles = attribute.Roles.Split(',').Select(role => role.Trim());

                    if (allowedRoles.Any(user.IsInRole))
                    {
                        continue;
                    }

                    return false;
                }

                // Ensure the user is authenticated
                if (user.Identity?.IsAuthenticated != true)
                {
                    // Reached only for an attribute with neither policy nor roles, so it just
                    // requires a signed-in identity. A null Identity counts as not authenticated.
                    return false;
                }
            }

            return true;
        }
    }
