/*
 * Wires cookie sign-in into ASP.NET Core authentication from the "CookieAuthentication"
 * configuration section, and provides the service that issues and clears the auth cookie.
 * AddCookieAuthentication binds that section to CookieAuthenticationSettings. When the section is
 * absent it registers nothing. Otherwise it registers the settings as a singleton and the service
 * as scoped, makes the cookie scheme both the default and the challenge scheme, and configures the
 * cookie handler from the same settings. CookieAuthenticationService reads that settings object
 * and the current HttpContext to sign a principal in or out under the cookie scheme.
 */
using System;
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

internal static class CookieAuthenticationExtensions
{
    public static void AddCookieAuthentication(this AuthenticationBuilder authenticationBuilder,
        IServiceCollection services, IConfiguration configuration)
    {
        // Get returns null when the section is missing, so the caller's authentication setup is
        // left unchanged.
        var settings = configuration.GetSection("CookieAuthentication").Get<CookieAuthenticationSettings>();
        if (settings is null)
            return;
        // This is the same instance the AddCookie lambda below captures, so the service and the
        // handler see identical values.
        services.AddSingleton(settings);
        services.AddScoped<ICookieAuthenticationService, CookieAuthenticationService>();
        // Pointing both defaults at the cookie scheme means unauthenticated requests are
        // challenged by the cookie handler, which redirects to LoginPath.
        services.Configure<AuthenticationOptions>(options =>
        {
            options.DefaultScheme = CookieAuthenticationDefaults.AuthenticationScheme;
            options.DefaultChallengeScheme = CookieAuthenticationDefaults.AuthenticationScheme;
        });
        authenticationBuilder.AddCookie((option) =>
        {
            // SameAsRequest marks the cookie Secure only when the request came over HTTPS.
            option.Cookie.SecurePolicy = CookieSecurePolicy.SameAsRequest;
            option.Cookie.Name = settings.CookieName;
            option.Cookie.HttpOnly = settings.CookieHttpOnly;
            option.Cookie.SameSite = SameSiteMode.Lax;
            option.LoginPath = settings.LoginPath;
            option.LogoutPath = settings.LogoutPath;
            // The setting is in whole minutes; for example, 30 gives a 30-minute ticket, renewed
            // on activity when SlidingExpiration is true.
            option.ExpireTimeSpan = TimeSpan.FromMinutes(settings.ExpireFromMinute);
            option.SlidingExpiration = settings.SlidingExpiration;
        });
    }
}

internal class CookieAuthenticationService : ICookieAuthenticationService
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly CookieAuthenticationSettings _settings;

    public CookieAuthenticationService(IHttpContextAccessor httpContextAccessor, CookieAuthenticationSettings settings)
    {
        _settings = settings;
        _httpContextAccessor = httpContextAccessor;
    }

    /// <summary>
    /// Builds the claims, wraps them in an identity for the cookie scheme, and has the handler
    /// write the cookie. isPersistent decides whether the cookie outlives the browser session. It
    /// needs a live HttpContext, so it must run within a request.
    /// </summary>
    public async Task SignInAsync(string userId, string userName, string email, string userType, bool isPersistent,
        IEnumerable<string>? roles = null, IEnumerable<string>? permissions = null)
    {
        var claims = GetClaims(userId, userName, email, userType, roles, permissions);

        // Giving the identity an authentication type is what makes IsAuthenticated true for the
        // resulting principal.
        var id = new ClaimsIdentity(claims,
            CookieAuthenticationDefaults.AuthenticationScheme);
        var authProperties = new AuthenticationProperties
        {
            AllowRefresh = _settings.AllowRefresh,
            IsPersistent = isPersistent,
            IssuedUtc = DateTime.UtcNow
        };
        await _httpContextAccessor.HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme,
            new ClaimsPrincipal(id), authProperties);
    }

    public async Task SignOutAsync()
    {
        await _httpContextAccessor.HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
    }

    /// <summary>
    /// Name, Email and NameIdentifier are always added. Each role and permission becomes its own
    /// claim, with a null sequence treated as empty and duplicates kept.
    /// </summary>
    private List<Claim> GetClaims(string userId, string userName, string email, string userType,
        IEnumerable<string>? roles, IEnumerable<string>? permissions)
    {
        var claims = new List<Claim>()
        {
            new(ClaimTypes.Name, userName),
            new(ClaimTypes.Email, email),
            new(ClaimTypes.NameIdentifier, userId)
        };
        foreach (var role in roles ?? [])
        {
            claims.Add(new Claim(ClaimTypes.Role, role));
        }

        foreach (var permission in permissions ?? [])
        {
            claims.Add(new Claim("Permissions", permission));
        }

        // A null or blank userType adds no claim. Otherwise the value is reduced to two values:
        // "OPERATOR" becomes "Operator", while "admin" or any other value becomes "User".
        if (!string.IsNullOrWhiteSpace(userType))
        {
            claims.Add(new Claim("UserType",
                userType.Equals("Operator", StringComparison.OrdinalIgnoreCase) ? "Operator" : "User"));
        }

        return claims;
    }
}

/// <summary>
/// Bound from configuration: Enabled starts false, and string properties stay null when their keys
/// are missing.
/// </summary>
internal class CookieAuthenticationSettings
{
    public CookieAuthenticationSettings()
    {
        Enabled = false;
    }

    public bool Enabled { get; set; }
    public string CookieName { get; set; }
    public bool CookieHttpOnly { get; set; }
    public string LoginPath { get; set; }
    public string LogoutPath { get; set; }
    public int ExpireFromMinute { get; set; }
    public bool SlidingExpiration { get; set; }
    public bool AllowRefresh { get; set; }
}
