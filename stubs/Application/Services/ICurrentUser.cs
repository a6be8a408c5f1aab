// Stand-in for SeldeLia.DevKit.Application's ICurrentUser (the maker's sibling package, not in this repository).
namespace SeldeLia.DevKit.Application.Services;

public interface ICurrentUser
{
    bool IsAuthenticated();
}
