/*
 * Shows ConfirmDialog and InformationDialog inside a BlazoredModalInstance whose OnClose records
 * the closing result, then checks how each dialog shows its message and what its buttons close
 * with.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Bunit;
using Microsoft.AspNetCore.Components;
using SeldeLia.DevKit.Web.Blazor.Server.Components;

namespace SeldeLia.DevKit.Web.Blazor.Server.Tests.Components;

public class DialogTests : LibraryContext
{
    /// <summary>
    /// Result of the latest close; it stays null until a button is clicked, and the assertions
    /// dereference it right after the first click.
    /// </summary>
    private ModalResult? _result;

    private IRenderedComponent<BlazoredModalInstance> Show(RenderFragment dialog) =>
        Render<BlazoredModalInstance>(p => p
            .Add(m => m.OnClose, (ModalResult r) => _result = r)
            .AddChildContent(dialog));

    private void AssertOkButtonClosesWithTrueAndCancelCancels(IRenderedComponent<BlazoredModalInstance> cut, string okButton)
    {
        cut.Find(okButton).Click();
        Assert.False(_result!.Cancelled);
        Assert.Equal(true, _result.Data);

        // Both dialogs use btn-warning for cancel, which closes with Cancelled set and no data.
        cut.Find("button.btn-warning").Click();
        Assert.True(_result.Cancelled);
    }

    [Fact]
    public void ConfirmDialog_confirm_closes_with_ok_true_and_cancel_cancels()
    {
        RenderFragment dialog = b => { b.OpenComponent<ConfirmDialog>(0); b.AddAttribute(1, "Message", "<b>Delete</b> item 4?"); b.CloseComponent(); };
        var cut = Show(dialog);

        // ConfirmDialog encodes its message, so the tags show as text; InformationDialog below
        // renders its message as markup, so its b element can be found.
        Assert.Contains("&lt;b&gt;Delete&lt;/b&gt; item 4?", cut.Find(".alert").InnerHtml);
        Assert.Equal("Are you sure you want to continue?", cut.Find("strong").TextContent);
        AssertOkButtonClosesWithTrueAndCancelCancels(cut, "button.btn-danger");
    }

    [Fact]
    public void InformationDialog_continue_closes_with_ok_true_and_cancel_cancels()
    {
        RenderFragment dialog = b => { b.OpenComponent<InformationDialog>(0); b.AddAttribute(1, "Message", "Your <b>plan</b> ends today."); b.CloseComponent(); };
        var cut = Show(dialog);

        Assert.Equal("plan", cut.Find(".alert b").TextContent);
        Assert.Equal("Continue", cut.Find("button.btn-success").TextContent);
        AssertOkButtonClosesWithTrueAndCancelCancels(cut, "button.btn-success");
    }
}
