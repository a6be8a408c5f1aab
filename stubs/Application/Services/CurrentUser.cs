// Stand-in for the maker's ICurrentUser implementation (sibling package, not in this repository):
// reads the sign-in state from Blazor's AuthenticationStateProvider, which the host fills from the
// request while prerendering and holds for the interactive circuit.
using Microsoft.AspNetCore.Components.Authorization;

namespace SeldeLia.DevKit.Application.Services;

public class CurrentUser(AuthenticationStateProvider authenticationStateProvider) : ICurrentUser
{
    public bool IsAuthenticated()
    {
        var state = authenticationStateProvider.GetAuthenticationStateAsync().GetAwaiter().GetResult();
        return state.User.Identity?.IsAuthenticated == true;
    }
}
