/*
 * Renders nothing and, on initialization, reloads the browser at the login page, passing the
 * current location as returnUrl.
 */
using SeldeLia.DevKit.Contracts.Models;
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components
{
    public class RedirectToLogin : ComponentBase
    {
        [Inject] private ApplicationSettings ApplicationSettings { get; set; } = default!;
        [Inject] private NavigationManager NavigationManager { get; set; } = default!;
        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            const string loginPath = "/login";
            const string queryKey = "returnUrl";
            // ToBaseRelativePath drops the app base and EscapeDataString encodes slashes and query
            // characters, so the base plus orders/5?x=1 becomes
            // /login?returnUrl=/orders%2F5%3Fx%3D1.
            NavigationManager.NavigateTo($"{loginPath}?{queryKey}=/{Uri.EscapeDataString(NavigationManager.ToBaseRelativePath(NavigationManager.Uri))}", forceLoad: true);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
