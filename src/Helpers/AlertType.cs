/*
 * Severity levels for an alert: warning, error, success or info.
 */
namespace SeldeLia.DevKit.Web.Blazor.Server.Helpers;

public enum AlertType
{
    Warning,
    Error,
    Success,
    Info
}
