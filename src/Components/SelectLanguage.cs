/*
 * Renders a Bootstrap dropdown for switching the UI language, with one entry for every item in
 * LocalizationSettings.Languages. The toggle can show a globe icon and the current language's name
 * or short name. Picking an entry does not change the culture inside the running component.
 * Instead, the browser reloads at /setculture with the chosen code and the current relative path,
 * and that URL's handler does the switch.
 */
using SeldeLia.DevKit.Core.Resources;
using SeldeLia.DevKit.Web.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;

namespace SeldeLia.DevKit.Web.Blazor.Server.Components
{
    public class SelectLanguage : ComponentBase
    {
        [Inject] private LocalizationSettings LocalizationSettings { get; set; } = default!;
        [Inject] private NavigationManager NavigationManager { get; set; } = default!;
        [Inject] private IStringLocalizer<CoreResource> Localizer { get; set; } = default!;

        [Parameter] public bool ShowSelectedItem { get; set; } = true;

        [Parameter] public bool ShowShortName { get; set; }

        [Parameter] public bool ShowIcon { get; set; }

        [Parameter] public string BtnCssClass { get; set; } = "btn btn-outline-primary";

        [Parameter] public string SelectedItemCssClass { get; set; } = "f-xs";

        [Parameter] public string IconCssClass { get; set; } = "f-lg";

        [Parameter] public string WrapperCssClass { get; set; } = " m-0 p-0";
        [Parameter] public string WrapperId { get; set; } = "select-language";


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When HasMoreThanOneLanguage returns false, nothing at all is emitted, not even the
            // wrapper div.
            if (!LocalizationSettings.HasMoreThanOneLanguage())
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", WrapperId);
            builder.AddAttribute(2, "class", "btn f-sm-group " + WrapperCssClass);

            builder.OpenElement(3, "button");
            builder.AddAttribute(4, "type", "button");

            // data-bs-toggle ties the button to Bootstrap's dropdown script, which opens the
            // following ul with class dropdown-menu and updates aria-expanded from its starting
            // false.
            builder.AddAttribute(5, "class", BtnCssClass + "  dropdown-toggle");
            builder.AddAttribute(6, "data-bs-toggle", "dropdown");
            builder.AddAttribute(7, "aria-expanded", "false");

            if (ShowIcon)
            {
                builder.OpenElement(8, "i");
                builder.AddAttribute(9, "class", "bi bi-globe-americas me-1 " + IconCssClass);
                builder.CloseElement();
            }

            // ShowSelectedItem decides whether any label appears at all; ShowShortName then picks
            // the short name over the full name.
            if (ShowSelectedItem)
            {
                if (ShowShortName)
                {
                    builder.OpenElement(10, "span");
                    builder.AddAttribute(11, "class", "selected-language-code " + SelectedItemCssClass);
                    builder.AddContent(12, LocalizationSettings.GetCurrentLanguageShortName());
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(13, "span");
                    builder.AddAttribute(14, "class", "selected-language-name " + SelectedItemCssClass);
                    builder.AddContent(15, LocalizationSettings.GetCurrentLanguageName());
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n        ");

            builder.OpenElement(17, "ul");
            builder.AddAttribute(18, "class", "dropdown-menu");

            foreach (var item in LocalizationSettings.Languages)
            {
                builder.OpenElement(19, "li");

                builder.OpenElement(20, "span");
                builder.AddAttribute(21, "class", "dropdown-item cursor-pointer");
                // The foreach variable is new on each pass, so each entry's click passes its own
                // language code.
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create(this, () => { RedirectToSetCulturePage(item.Code); }));
                builder.AddContent(23, item.Name);
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Builds /setculture?lang=&lt;code&gt;&amp;returnUrl=/&lt;escaped path&gt;; code fr on
        /// page orders/5 gives /setculture?lang=fr&amp;returnUrl=/orders%2F5. Because of forceLoad,
        /// the navigation leaves the Blazor circuit and reaches the server as a normal HTTP
        /// request.
        /// </summary>
        protected virtual void RedirectToSetCulturePage(string languageCode)
        {
            var returnUrl = Uri.EscapeDataString(NavigationManager.ToBaseRelativePath(NavigationManager.Uri));
            string url = $"/setculture?lang={languageCode}&returnUrl=/" + returnUrl;
            NavigationManager.NavigateTo(url, forceLoad: true);
        }
    }
}
