/*
 * Kinds of client application, with General as the zero default.
 */
using WebOptimizer;

namespace SeldeLia.DevKit.Web.Blazor.Server.Optimization;

internal enum ClientType
{
    General,
    AdminPanel,
    ChatBot,
    Website,
    UserPanel,
    WebApp,
    Blog
}
