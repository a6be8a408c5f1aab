/*
 * Contract for starting a trace for a page URL and completing the current one.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace SeldeLia.DevKit.Web.Blazor.Server.Services;

public interface ITracingService
{
    void StartNewTrace(string pageUrl);
    void CompleteCurrentTrace();
}
