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
    /// <summary>
    /// Centred branded layout; the toasts, language picker and page body render only after the
    /// splash screen reports it has started.
    /// </summary>
    public class SimpleLayout : LayoutComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; } = default!;
        [Inject] private ApplicationSettings ApplicationSettings { get; set; } = default!;
        [Inject] private LocalizationSettings LocalizationSettings { get; set; } = default!;
        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        protected bool SplashScreenStarted;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<HeadContent>(0);

            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(2, "link");
                // Stylesheet is picked by text direction, lower-cased to match the file name, so
                // the CSS flips for right-to-left languages.
                __builder2.AddAttribute(3, "href", "css/cb.general.spa." + LocalizationSettings.GetCurrentLanguageDirection().ToLower() + ".min.css");
                __builder2.AddAttribute(4, "rel", "stylesheet");

                __builder2.CloseElement();
            }));

            __builder.CloseComponent();

            __builder.AddMarkupContent(5, "\r\n\r\n");

            // Always rendered, even after the split, so it stays in the tree and its OnStarted
            // callback is not lost.
            __builder.OpenComponent<SplashScreen>(6);
            __builder.AddComponentParameter(7, "BrandName", ApplicationSettings.Localized.Name);
            __builder.AddComponentParameter(8, "BackgroundCssClass", "simple-layout-dark-bg");
            __builder.AddComponentParameter(9, "ProgressBarCssClass", "simple-layout-title-color");
            __builder.AddComponentParameter(10, "OnStarted", EventCallback.Factory.Create(this, HandleSplashStarted));
            __builder.CloseComponent();

            // Until the splash screen calls back, only the head content and the splash render;
            // Body is not shown.
            if (SplashScreenStarted)
            {
                __builder.OpenComponent<BlazoredToasts>(11);
                __builder.AddComponentParameter(12, "Position", ToastPosition.BottomCenter);
                // Timeout is in seconds in Blazored.Toast, so toasts close after five seconds.
                __builder.AddComponentParameter(13, "Timeout", 5);
                __builder.AddComponentParameter(14, "IconType", (IconType?)IconType.FontAwesome);
                // Empty icon strings together with the FontAwesome icon type leave each toast kind
                // without a glyph.
                __builder.AddComponentParameter(15, "ErrorIcon", "");
                __builder.AddComponentParameter(16, "InfoIcon", "");
                __builder.AddComponentParameter(17, "SuccessIcon", "");
                __builder.AddComponentParameter(18, "WarningIcon", "");
                __builder.AddComponentParameter(19, "ShowProgressBar", true);
                __builder.CloseComponent();

                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", "simple-layout-wrapper");

                __builder.AddMarkupContent(22, "<div class=\"simple-fullscreen-bg\"></div>\r\n\r\n        ");

                __builder.AddMarkupContent(23, "<div class=\"bg-animation\"><div class=\"floating-orb floating-orb-1\"></div>\r\n            <div class=\"floating-orb floating-orb-2\"></div>\r\n            <div class=\"floating-orb floating-orb-3\"></div>\r\n            <div class=\"floating-orb floating-orb-4\"></div>\r\n            <div class=\"floating-orb floating-orb-5\"></div>\r\n            <div class=\"floating-orb floating-orb-6\"></div>\r\n            <div class=\"floating-orb floating-orb-7\"></div>\r\n            <div class=\"floating-orb floating-orb-8\"></div></div>\r\n\r\n        ");

                __builder.OpenElement(24, "div");
                __builder.AddAttribute(25, "class", "simple-language-wrapper");

                __builder.OpenComponent<SelectLanguage>(26);
                __builder.AddComponentParameter(27, "BtnCssClass", "language-btn");
                __builder.CloseComponent();

                __builder.CloseElement();

                __builder.AddMarkupContent(28, "\r\n\r\n        ");

                __builder.OpenElement(29, "div");
                __builder.AddAttribute(30, "class", "simple-container");

                __builder.OpenElement(31, "div");
                __builder.AddAttribute(32, "class", "simple-wrapper wide");

                __builder.OpenElement(33, "div");
                __builder.AddAttribute(34, "class", "simple-branding");

                __builder.OpenElement(35, "a");
                __builder.AddAttribute(36, "href", "/");
                __builder.AddAttribute(37, "class", "simple-brand-link");

                __builder.OpenElement(38, "img");
                __builder.AddAttribute(39, "src", "/images/logos/logo.png");
                __builder.AddAttribute(40, "alt", ApplicationSettings.Localized.Name);
                __builder.AddAttribute(41, "class", "simple-logo");
                __builder.CloseElement();

                __builder.AddMarkupContent(42, "\r\n                        ");

                __builder.OpenElement(43, "h1");
                __builder.AddAttribute(44, "class", "simple-app-name");
                __builder.AddContent(45, ApplicationSettings.Localized.Name);
                __builder.CloseElement();

                __builder.CloseElement();
                __builder.CloseElement();

                __builder.AddMarkupContent(46, "\r\n\r\n                ");

                __builder.OpenElement(47, "div");
                __builder.AddAttribute(48, "class", "simple-card wide");
                // Body is the routed page when this class is used as a layout.
                __builder.AddContent(49, Body);
                __builder.CloseElement();

                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Invoked through an EventCallback, so Blazor re-renders the layout after the flag is set
        /// and the gated part then appears.
        /// </summary>
        protected virtual void HandleSplashStarted()
        {
            SplashScreenStarted = true;
        }
    }
}
