// Stand-in for Blazored.Modal's ModalResult (Blazored.Modal is not served by NuGet here).
namespace Blazored.Modal.Services;

public class ModalResult
{
    private ModalResult(object? data, bool cancelled)
    {
        Data = data;
        Cancelled = cancelled;
    }

    public object? Data { get; }
    public bool Cancelled { get; }

    public static ModalResult Ok<T>(T result) => new(result, false);
    public static ModalResult Cancel() => new(null, true);
}
