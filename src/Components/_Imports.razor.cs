/*
 * Component base type whose only member is an injected string localizer for the core resources; it
 * declares no parameters and renders nothing of its own.
 */
using SeldeLia.DevKit.Core.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components;

#pragma warning disable MA0134

public class _Imports : ComponentBase
{
    [Inject]
    private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;
}
