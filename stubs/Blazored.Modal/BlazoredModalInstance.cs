// Stand-in for Blazored.Modal's BlazoredModalInstance (Blazored.Modal is not served by NuGet here):
// cascades itself to its child content and hands the closing result to OnClose.
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Blazored.Modal;

public class BlazoredModalInstance : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public EventCallback<ModalResult> OnClose { get; set; }

    public Task CloseAsync(ModalResult modalResult) => OnClose.InvokeAsync(modalResult);

    public Task CancelAsync() => CloseAsync(ModalResult.Cancel());

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<BlazoredModalInstance>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", ChildContent);
        builder.CloseComponent();
    }
}
