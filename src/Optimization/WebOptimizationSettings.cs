namespace SeldeLia.DevKit.Web.Blazor.Server.Optimization;

/// <summary>
/// Bound from the "Optimization" configuration section. The bundle lists start empty, so a section
/// that names none still concatenates with the built-in templates.
/// </summary>
internal class WebOptimizationSettings
{
    public bool Enabled { get; set; }
    public bool EnableCaching { get; set; }
    public bool EnableDiskCache { get; set; }
    public bool EnableMemoryCache { get; set; }
    public bool AllowEmptyBundle { get; set; }
    public List<OptimizationBundleModel> BundledJsFiles { get; set; } = [];
    public List<OptimizationBundleModel> BundledCssFiles { get; set; } = [];
}
