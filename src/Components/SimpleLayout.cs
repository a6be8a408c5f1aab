/*
 * Provides a full-screen layout for routed pages: a direction-specific stylesheet in the head, a
 * splash screen, and then toasts, an animated background, a language picker, the logo and
 * localized app name, and the page Body in a card. Rendering happens in two phases. The first
 * renders emit only the head link and SplashScreen. SplashScreen's OnStarted calls
 * HandleSplashStarted, and because that EventCallback targets this component, Blazor re-renders it
 * afterwards with SplashScreenStarted true.
 */
using Blazored.Toast;
using Blazored.Toast.Configuration;
using SeldeLia.DevKit.Contracts.Models;
using SeldeLia.DevKit.Core.Resources;
using SeldeLia.DevKit.Web.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components
{
    public class SimpleLayout : LayoutComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; } = default!;
        [Inject] private ApplicationSettings ApplicationSettings { get; set; } = default!;
        [Inject] private LocalizationSettings LocalizationSettings { get; set; } = default!;
        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        /// <summary>
        /// Starts false and nothing in this class resets it, so once set the full layout stays
        /// rendered for the life of this layout instance.
        /// </summary>
        protected bool SplashScreenStarted;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HeadContent>(0);

            // HeadContent moves this link into the document head, so the stylesheet follows the
            // language direction; a returned "RTL" yields css/cb.general.spa.rtl.min.css.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(headBuilder =>
            {
                headBuilder.OpenElement(2, "link");
                headBuilder.AddAttribute(3, "href", "css/cb.general.spa." + LocalizationSettings.GetCurrentLanguageDirection().ToLower() + ".min.css");
                headBuilder.AddAttribute(4, "rel", "stylesheet");

                headBuilder.CloseElement();
            }));

            builder.CloseComponent();

            builder.AddMarkupContent(5, "\r\n\r\n");

            // SplashScreen sits outside the condition below, so it is rendered on every pass and
            // is not torn down when the rest of the layout appears.
            builder.OpenComponent<SplashScreen>(6);
            builder.AddComponentParameter(7, "BrandName", ApplicationSettings.Localized.Name);
            builder.AddComponentParameter(8, "BackgroundCssClass", "simple-layout-dark-bg");
            builder.AddComponentParameter(9, "ProgressBarCssClass", "simple-layout-title-color");
            builder.AddComponentParameter(10, "OnStarted", EventCallback.Factory.Create(this, HandleSplashStarted));
            builder.CloseComponent();

            if (SplashScreenStarted)
            {
                // For Blazored.Toast, Timeout 5 means each toast closes after five seconds.
                builder.OpenComponent<BlazoredToasts>(11);
                builder.AddComponentParameter(12, "Position", ToastPosition.BottomCenter);
                builder.AddComponentParameter(13, "Timeout", 5);
                builder.AddComponentParameter(14, "IconType", IconType.FontAwesome);
                builder.AddComponentParameter(15, "ErrorIcon", "");
                builder.AddComponentParameter(16, "InfoIcon", "");
                builder.AddComponentParameter(17, "SuccessIcon", "");
                builder.AddComponentParameter(18, "WarningIcon", "");
                builder.AddComponentParameter(19, "ShowProgressBar", true);
                builder.CloseComponent();

                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "simple-layout-wrapper");

                // Fixed background layers, inserted as literal markup with no component logic
                // behind them.
                builder.AddMarkupContent(22, "<div class=\"simple-fullscreen-bg\"></div>\r\n\r\n        ");

                builder.AddMarkupContent(23, "<div class=\"bg-animation\"><div class=\"floating-orb floating-orb-1\"></div>\r\n            <div class=\"floating-orb floating-orb-2\"></div>\r\n            <div class=\"floating-orb floating-orb-3\"></div>\r\n            <div class=\"floating-orb floating-orb-4\"></div>\r\n            <div class=\"floating-orb floating-orb-5\"></div>\r\n            <div class=\"floating-orb floating-orb-6\"></div>\r\n            <div class=\"floating-orb floating-orb-7\"></div>\r\n            <div class=\"floating-orb floating-orb-8\"></div></div>\r\n\r\n        ");

                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "simple-language-wrapper");

                // Only BtnCssClass is overridden; with a single configured language the picker
                // emits nothing, leaving this wrapper div empty.
                builder.OpenComponent<SelectLanguage>(26);
                builder.AddComponentParameter(27, "BtnCssClass", "language-btn");
                builder.CloseComponent();

                builder.CloseElement();

                builder.AddMarkupContent(28, "\r\n\r\n        ");

                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "simple-container");

                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "simple-wrapper wide");

                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "simple-branding");

                builder.OpenElement(35, "a");
                builder.AddAttribute(36, "href", "/");
                builder.AddAttribute(37, "class", "simple-brand-link");

                builder.OpenElement(38, "img");
                builder.AddAttribute(39, "src", "/images/logos/logo.png");
                // The same localized app name feeds both the image alt text and the heading below.
                builder.AddAttribute(40, "alt", ApplicationSettings.Localized.Name);
                builder.AddAttribute(41, "class", "simple-logo");
                builder.CloseElement();

                builder.AddMarkupContent(42, "\r\n                        ");

                builder.OpenElement(43, "h1");
                builder.AddAttribute(44, "class", "simple-app-name");
                builder.AddContent(45, ApplicationSettings.Localized.Name);
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(46, "\r\n\r\n                ");

                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "simple-card wide");
                // Body is the routed page's content, supplied through LayoutComponentBase by the
                // router.
                builder.AddContent(49, Body);
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Only flips the flag; the re-render that shows the layout comes from the EventCallback
        /// created with this component as receiver, so any other caller would also need
        /// StateHasChanged.
        /// </summary>
        protected virtual void HandleSplashStarted()
        {
            SplashScreenStarted = true;
        }
    }
}
