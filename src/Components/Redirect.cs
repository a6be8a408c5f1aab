/*
 * Renders nothing and, as soon as it initializes, sends the browser to Path with forceLoad, so the
 * target is fetched as a fresh request instead of being handled by the client-side router.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components
{
    public class Redirect : ComponentBase
    {
        [Parameter] public string Path { get; set; } = default!;

        [Inject] private NavigationManager NavigationManager { get; set; } = default!;
        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            NavigationManager.NavigateTo(Path, forceLoad: true);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
