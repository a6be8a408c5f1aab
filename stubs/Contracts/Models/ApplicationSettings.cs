// Stand-in for SeldeLia.DevKit.Contracts' ApplicationSettings (the maker's sibling package, not in this
// repository), bound from configuration by the host.
namespace SeldeLia.DevKit.Contracts.Models;

public class ApplicationSettings
{
    public LocalizedApplicationSettings Localized { get; set; } = new();
}

public class LocalizedApplicationSettings
{
    public string Name { get; set; } = "";
}
