using System;
using System.Threading.Tasks;
using SeldeLia.DevKit.Core.Extensions;

namespace SeldeLia.DevKit.Web.Blazor.Server.Services;

/// <summary>
/// Keeps an anonymous visitor id and the visitor's active chat id in the browser's local storage,
/// so both last for as long as that browser keeps them.
/// </summary>
public class AnonymousUserService(LocalStorageService localStorageService)
{
    private readonly LocalStorageService _localStorageService = localStorageService;
    private const string ANONYMOUS_USER_ID_KEY = "cb_anonymous_user_id";
    private const string ANONYMOUS_USER_ACTIVE_CHAT_ID_KEY = "cb_anonymous_user_active_chat_id";



    /// <summary>
    /// Retrieves the unique identifier for an anonymous user. If the user identifier does not exist, a new one is
    /// generated and stored in local storage.
    /// </summary>
    /// <remarks>This method checks for an existing user identifier in local storage. If none is found, it
    /// generates a new identifier, stores it, and returns it. The returned identifier is suitable for
    /// tracking anonymous users across sessions.</remarks>
    /// <returns>A task that represents the asynchronous operation. The task result contains the unique identifier for the
    /// anonymous user.</returns>
    public async Task<string> GetOrCreateUserIdAsync()
    {
        string userId = await _localStorageService.GetItemAsync(ANONYMOUS_USER_ID_KEY);
        // An empty or whitespace-only stored value counts as missing and is replaced with a new
        // GUID.
        if (userId.IsNullOrEmptyOrWhiteSpace())
        {
            userId = Guid.NewGuid().ToString();
            await _localStorageService.SetItemAsync(ANONYMOUS_USER_ID_KEY, userId);
        }
        return userId;
    }


    /// <summary>
    /// Asynchronously sets the identifier of the chat that the user is currently active in.
    /// </summary>
    /// <para>This method stores the specified chat ID,
    /// allowing the application to track which chat session the user is currently engaged with. The chat ID is saved
    /// to local storage, making it accessible for future operations.</para>
    /// <param name="chatId">The identifier of the chat to set as active. This value cannot be null, empty, or consist only of white-space
    /// characters.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    public async Task SetUserActiveChatIdAsync(string chatId)
    {
        // Blank ids are ignored without error, so the previously stored active chat stays in
        // place.
        if (!chatId.IsNullOrEmptyOrWhiteSpace())
        {
            await _localStorageService.SetItemAsync(ANONYMOUS_USER_ACTIVE_CHAT_ID_KEY, chatId);
        }
    }

    /// <summary>
    /// Asynchronously retrieves the active chat identifier for the anonymous user.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation. The task result contains the active chat identifier as a string,
    /// or <see langword="null"/> if no active chat is found.</returns>
    public async Task<string> GetUserActiveChatIdAsync()
    {
        // Returns the raw stored value; nothing is generated when it is absent.
        return await _localStorageService.GetItemAsync(ANONYMOUS_USER_ACTIVE_CHAT_ID_KEY);
    }
}
