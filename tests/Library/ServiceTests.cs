/*
 * Checks two library services without a host. MessageService must raise a separate event for each
 * SendMessage overload. AddRazorFileProvider must register a physical file provider for a folder
 * in the Razor runtime compilation options.
 */
using Microsoft.AspNetCore.Mvc.Razor.RuntimeCompilation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Options;
using SeldeLia.DevKit.Web.Blazor.Server.Extensions;
using SeldeLia.DevKit.Web.Blazor.Server.Services;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Library;

public class ServiceTests
{
    [Fact]
    public void MessageService_each_overload_reaches_its_own_event_only()
    {
        var service = new MessageService();
        var plain = new List<string>();
        var withContext = new List<(string, Dictionary<string, object>)>();
        service.OnMessage += plain.Add;
        service.OnMessageWithContext += (key, context) => withContext.Add((key, context));
        var context = new Dictionary<string, object> { ["id"] = 7 };

        service.SendMessage("saved");
        service.SendMessage("deleted", context);

        Assert.Equal(["saved"], plain);
        // The context handler receives the same dictionary instance, and neither message crosses
        // to the other event.
        Assert.Equal([("deleted", context)], withContext);
    }

    [Fact]
    public void AddRazorFileProvider_adds_a_physical_provider_for_the_folder()
    {
        // PhysicalFileProvider requires its folder to exist, so a fresh temporary folder is
        // created.
        var folder = Directory.CreateTempSubdirectory().FullName;
        var services = new ServiceCollection();

        services.AddRazorFileProvider(folder);

        var options = services.BuildServiceProvider().GetRequiredService<IOptions<MvcRazorRuntimeCompilationOptions>>().Value;
        // Exactly one provider is expected, so the call must add nothing else to FileProviders.
        var provider = Assert.IsType<PhysicalFileProvider>(Assert.Single(options.FileProviders));
        // PhysicalFileProvider keeps its root with one trailing separator; the expected value
        // assumes '/' as that separator.
        Assert.Equal(folder.TrimEnd('/') + "/", provider.Root);
    }
}
