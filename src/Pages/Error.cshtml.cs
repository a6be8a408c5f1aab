/*
 * Error page model whose responses are marked uncacheable and exempt from antiforgery checks; its
 * GET handler does nothing.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace SeldeLia.DevKit.Web.Blazor.Server.Pages;

[ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
[IgnoreAntiforgeryToken]
public class ErrorModel : PageModel
{
    public ErrorModel()
    {
    }

    public void OnGet()
    {
    }
}
