// Stand-in for SeldeLia.DevKit.Core's Result<T> (the maker's sibling package, not in this repository):
// the members that BasePageModel reads.
namespace SeldeLia.DevKit.Core.Helpers;

public class Result<T>
{
    public bool IsSuccess { get; set; }
    public string? Message { get; set; }
    public List<string> Errors { get; set; } = [];
}
