/*
 * Pairs one output bundle path with the ordered source files combined into it.
 */
namespace SeldeLia.DevKit.Web.Blazor.Server.Optimization;

internal class OptimizationBundleModel
{
    public string BundledFile { get; init; } = null!;
    public string[] FilesToBundle { get; set; }
}
