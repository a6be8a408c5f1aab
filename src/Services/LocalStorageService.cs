using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace SeldeLia.DevKit.Web.Blazor.Server.Services;

/// <summary>
/// Wraps a page-level localStorageInterop object that must define getItem, setItem and removeItem.
/// Calls fail through JS interop if it is absent, or if they are made before the circuit can run
/// JavaScript, such as during prerendering.
/// </summary>
public class LocalStorageService(IJSRuntime jsRuntime)
{
    private readonly IJSRuntime _jsRuntime = jsRuntime;

    /// <summary>
    /// Asynchronously retrieves the string value associated with the specified key from local storage.
    /// </summary>
    /// <param name="key">The key identifying the item to retrieve.</param>
    /// <returns>A Task{string} that represents the asynchronous operation.</returns>
    public async Task<string> GetItemAsync(string key)
    {
        // The value arrives as a string; callers store and parse any other type themselves.
        return await _jsRuntime.InvokeAsync<string>("localStorageInterop.getItem", key);
    }
    /// <summary>
    /// Asynchronously stores a string value in local storage under the specified key.
    /// </summary>
    /// <param name="key">The unique key that identifies the item in local storage. Cannot be null or empty.</param>
    /// <param name="value">The string value to be stored in local storage. Cannot be null.</param>
    /// <returns>A task that represents the asynchronous set operation.</returns>
    public async Task SetItemAsync(string key, string value)
    {
        await _jsRuntime.InvokeVoidAsync("localStorageInterop.setItem", key, value);
    }

    /// <summary>
    /// Asynchronously removes the item with the specified key from local storage.
    /// </summary>
    /// <param name="key">The key identifying the item to remove. Cannot be null or empty.</param>
    /// <returns>A task that represents the asynchronous remove operation.</returns>
    public async Task RemoveItemAsync(string key)
    {
        await _jsRuntime.InvokeVoidAsync("localStorageInterop.removeItem", key);
    }
}
