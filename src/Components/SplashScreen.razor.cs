/*
 * Renders a full-screen splash overlay by building its render tree by hand and runs a timed
 * sequence on the first render. The sequence fires OnStarted, starts two fire-and-forget tasks
 * (one steps the progress bar, one reveals the brand content), waits DurationInMilliseconds, fades
 * the overlay out, removes it and then fires OnClosed. The private fields are the state shared
 * between those tasks and BuildRenderTree. Each background task writes fields and then re-renders
 * through InvokeAsync so the render runs on the component's dispatcher.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SeldeLia.DevKit.Core.Resources;
using SeldeLia.DevKit.Core.Extensions;
using Microsoft.Extensions.Localization;
using System.Threading.Tasks;

using System;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components;

#pragma warning disable MA0134

public class SplashScreen : ComponentBase
{
    [Inject]
    private IStringLocalizer<CoreResource> Localizer { get; set; } = null!;

    [Parameter]
    public string BrandName { get; set; } = null!;

    [Parameter]
    public string LogoUrl { get; set; } = "/images/logos/logo.png";

    [Parameter]
    public string BrandCssClass { get; set; } = "text-white";

    [Parameter]
    public string BackgroundCssClass { get; set; } = "bg-dark-100";

    [Parameter]
    public string ProgressBarCssClass { get; set; } = "bg-warning";

    /// <summary>
    /// Starts as the hidden class so the progress bar stays invisible until the fade-in task clears
    /// it after ContentFadeInDelayMilliseconds.
    /// </summary>
    private string ProgressBarDisplayCssClass = "d-none";

    [Parameter]
    public int DurationInMilliseconds { get; set; } = 1000;

    [Parameter]
    public int ProgressAnimationMilliseconds { get; set; } = 900;

    [Parameter]
    public int ContentFadeInDelayMilliseconds { get; set; } = 200;

    [Parameter]
    public EventCallback OnStarted { get; set; }

    [Parameter]
    public EventCallback OnClosed { get; set; }

    private int ProgressValue = 0;
    private bool IsFadingOut = false;
    private bool IsHidden = false;
    private bool IsContentVisible = false;

    /// <summary>
    /// Stays empty until the fade-in delay passes, so the brand name is not shown on the first
    /// renders even though BrandName is already set.
    /// </summary>
    private string BrandNameToDisplay = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Once the sequence sets IsHidden, nothing is emitted and the overlay leaves the DOM.
        if (IsHidden)
        {
            return;
        }

        builder.OpenElement(0, "div");
        // opacity-0 is appended only during fade-out; otherwise the class string ends with a
        // trailing space.
        builder.AddAttribute(1, "class", "brand-splash-screen " + BackgroundCssClass + " " + (IsFadingOut ? "opacity-0" : ""));

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "text-center w-100 px-3 splash-content " + (IsContentVisible ? "show" : ""));

        // The logo appears only after the content becomes visible and only when LogoUrl is not
        // blank.
        if (!LogoUrl.IsNullOrEmptyOrWhiteSpace() && IsContentVisible)
        {
            builder.OpenElement(4, "img");
            builder.AddAttribute(5, "src", LogoUrl);
            builder.AddAttribute(6, "alt", BrandName);
            builder.AddAttribute(7, "class", "splash-logo mb-3");
            builder.AddAttribute(8, "style", "max-width: 150px;");
            builder.CloseElement();
        }

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "splash-brand-name mb-4 " + BrandCssClass);
        builder.AddContent(11, BrandNameToDisplay);
        builder.CloseElement();

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", ProgressBarDisplayCssClass + " progress splash-progress");
        builder.AddAttribute(15, "style", "height: 25px;");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "progress-bar " + ProgressBarCssClass);
        builder.AddAttribute(18, "role", "progressbar");
        // ProgressValue runs from 0 to 100, so it maps straight to a percentage width.
        builder.AddAttribute(19, "style", "width: " + ProgressValue.ToString() + "%");
        builder.AddAttribute(20, "aria-valuemin", "0");
        builder.AddAttribute(21, "aria-valuemax", "100");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Later renders, including those triggered by the background tasks, skip this block, so
        // the sequence runs once per component instance.
        if (firstRender)
        {
            await OnStarted.InvokeAsync();
            StartSplashProgress();
            StartContentFadeIn();
            // This wait runs alongside the progress task. With the defaults, the 900 ms animation
            // gives 10 ticks of 100 ms, which roughly spans the 1000 ms wait.
            await Task.Delay(DurationInMilliseconds); // Wait for splash to complete
            IsFadingOut = true; // Trigger fade-out animation
            StateHasChanged();
            // This fixed 300 ms gap lets the render with the opacity-0 class take effect before
            // the element is removed.
            await Task.Delay(300); // Allow animation to complete
            IsHidden = true; // Remove the splash screen
            await InvokeAsync(StateHasChanged);
            // Listeners are notified only after the render that removes the overlay has been
            // requested.
            await OnClosed.InvokeAsync();
        }
    }
    private void StartContentFadeIn()
    {
        // Fire-and-forget on the thread pool, so the fields are written off the renderer and each
        // render is marshalled through InvokeAsync.
        _ = Task.Run(async () =>
        {
            await Task.Delay(ContentFadeInDelayMilliseconds);
            BrandNameToDisplay = BrandName;
            ProgressBarDisplayCssClass = "";
            await InvokeAsync(StateHasChanged);
            // Two separate renders are used, so the content first appears without the show class
            // and gains it 50 ms later.
            await Task.Delay(50);
            IsContentVisible = true;
            await InvokeAsync(StateHasChanged); // Refresh UI
        });
    }
    private void StartSplashProgress()
    {
        int updateInterval = 100;
        // Integer division, so for example 950 / 100 gives 9 steps and the remainder is dropped.
        int totalSteps = ProgressAnimationMilliseconds / updateInterval;
        _ = Task.Run(async () =>
        {
            for (int i = 0; i <= totalSteps; i++)
            {
                // With 9 steps, i = 3 gives 3 / 9 * 100 = 33.3, truncated to 33, and the last pass
                // (i = 9) gives exactly 100.
                ProgressValue = (int)((double)i / totalSteps * 100);
                await InvokeAsync(StateHasChanged); // Update UI
                await Task.Delay(updateInterval);
            }
        });
    }
}
