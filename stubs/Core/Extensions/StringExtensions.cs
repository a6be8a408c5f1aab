// Stand-in for SeldeLia.DevKit.Core's string extensions (the maker's sibling package, not in this repository).
namespace SeldeLia.DevKit.Core.Extensions;

public static class StringExtensions
{
    public static bool IsNullOrEmptyOrWhiteSpace(this string? value) => string.IsNullOrWhiteSpace(value);
}
