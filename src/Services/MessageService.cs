using System;
using System.Collections.Generic;

namespace SeldeLia.DevKit.Web.Blazor.Server.Services;

/// <summary>
/// MessageService.
/// MessageService is a cross-platform/server/wasm service for sending and receiving messages.
/// </summary>
public class MessageService
{
    /// <summary>
    /// Handlers run synchronously on the sender's thread. With no subscribers, sending does
    /// nothing.
    /// </summary>
    public event Action<string> OnMessage;
    public event Action<string, Dictionary<string, object>> OnMessageWithContext;
    public void SendMessage(string messageKey)
    {
        OnMessage?.Invoke(messageKey);
    }
    /// <summary>
    /// This overload raises only OnMessageWithContext, never OnMessage.
    /// </summary>
    public void SendMessage(string messageKey, Dictionary<string, object> context)
    {
        OnMessageWithContext?.Invoke(messageKey, context);
    }
}
