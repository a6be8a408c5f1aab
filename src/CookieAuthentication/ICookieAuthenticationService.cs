/*
 * Contract for signing a user in with a cookie that carries identity, role, permission and
 * user-type claims, and for signing the current user out. Roles and permissions are optional.
 */
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace SeldeLia.DevKit.Web.Blazor.Server.CookieAuthentication;

public interface ICookieAuthenticationService
{
    Task SignInAsync(string userId, string userName, string email, string userType, bool isPersistent,
        IEnumerable<string>? roles = null, IEnumerable<string>? permissions = null);

    Task SignOutAsync();
}
