/*
 * Checks how BasePageModel copies outcomes into ViewData. A small subclass gives the page a
 * PageContext with an empty ViewData and exposes the two protected helpers. One test passes a
 * Result<int>, the other a ModelStateDictionary holding field errors, and both read the IsSuccess,
 * Message and Errors entries back.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using SeldeLia.DevKit.Core.Helpers;
using SeldeLia.DevKit.Web.Blazor.Server.Pages;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Library;

public class BasePageModelTests
{
    private class TestPage : BasePageModel
    {
        /// <summary>
        /// PageModel's ViewData comes from its PageContext, so a context holding an empty
        /// dictionary must exist before a helper writes to it.
        /// </summary>
        public TestPage() => PageContext = new PageContext { ViewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary()) };
        public void FromResult(Result<int> result) => ParseResultToViewData(result);
        public void FromModelState(ModelStateDictionary modelState) => ParseModelStateErrorsToViewData(modelState);
    }

    [Fact]
    public void ParseResultToViewData_copies_the_result()
    {
        var page = new TestPage();

        // Errors are copied as given even when the result is a success.
        page.FromResult(new Result<int> { IsSuccess = true, Message = "Saved", Errors = ["none"] });

        Assert.Equal(true, page.ViewData["IsSuccess"]);
        Assert.Equal("Saved", page.ViewData["Message"]);
        Assert.Equal(["none"], (List<string>)page.ViewData["Errors"]!);
    }

    [Fact]
    public void ParseModelStateErrorsToViewData_collects_every_field_error()
    {
        var page = new TestPage();
        var modelState = new ModelStateDictionary();
        modelState.AddModelError("Name", "Name is required");
        modelState.AddModelError("Email", "Email is invalid");
        modelState.AddModelError("Email", "Email is too long");

        page.FromModelState(modelState);

        // Model state errors count as a failure. Every message is kept in the order added,
        // including both Email errors, and no Message is set.
        Assert.Equal(false, page.ViewData["IsSuccess"]);
        Assert.Equal(["Name is required", "Email is invalid", "Email is too long"], (List<string>)page.ViewData["Errors"]!);
        Assert.Null(page.ViewData["Message"]);
    }
}
