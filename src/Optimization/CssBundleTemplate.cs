namespace SeldeLia.DevKit.Web.Blazor.Server.Optimization;

using System.Collections.Generic;

/// <summary>
/// Builds the CSS bundle definitions that WebOptimizer registers at startup. Each file list is
/// ordered, and later files win when CSS rules conflict.
/// </summary>
internal class CssBundleTemplate()
{
    #region client application css files
    //admin panel application css modules
    
    private const string ADMIN_PANEL_CLIENT_MODULE_PART_1 = "_content/SeldeLia.DevKit.Clients.AdminPanel/css/app-p1.css";
    private const string ADMIN_PANEL_CLIENT_MODULE_PART_2 = "_content/SeldeLia.DevKit.Clients.AdminPanel/css/app-p2.css";
    private const string ADMIN_PANEL_CLIENT_MODULE_PART_3 = "_content/SeldeLia.DevKit.Clients.AdminPanel/css/app-p3.css";
    private const string ADMIN_PANEL_CLIENT_MODULE_PART_4 = "_content/SeldeLia.DevKit.Clients.AdminPanel/css/app-p4.css";
    private const string ADMIN_PANEL_CLIENT_MODULE_PART_5 = "_content/SeldeLia.DevKit.Clients.AdminPanel/css/app-p5.css";
    private const string ADMIN_PANEL_CLIENT_MODULE_PART_6 = "_content/SeldeLia.DevKit.Clients.AdminPanel/css/app-p6.css";
    
    //user panel application css modules
    private const string USER_PANEL_CLIENT_MODULE = "_content/SeldeLia.DevKit.Clients.WebApp/user-panel/css/app.css";
    
    //website application css modules
    private const string WEBSITE_CLIENT_MODULE = "_content/SeldeLia.DevKit.Clients.WebApp/website/css/app.css";

    //shared daisyui (simple layout) css module
    private const string SIMPLE_LAYOUT_SHARED = "_content/SeldeLia.DevKit.Web.Blazor.Server/css/simple-layout.css";

    //chatbot css modules
    private const string CHAT_BOT_CONVERSATION = "_content/SeldeLia.DevKit.AIChatBot.UI/css/chatbot-conversation.css";
    private const string CHAT_BOT = "_content/SeldeLia.DevKit.AIChatBot.UI/css/chatbot.css";
    private const string CHAT_BOT_WIDGET = "_content/SeldeLia.DevKit.AIChatBot.UI/css/chatbot-widget.css";

    //subscription and plan
    private const string PRICING_PLANS = "_content/SeldeLia.DevKit.Pricing.UI/css/app.css";

    //blog css/editor modules
    private const string BLOGGING_EDITOR = "_content/SeldeLia.DevKit.Blogging.UI/css/easymde.min.css";
    private const string BLOGGING = "_content/SeldeLia.DevKit.Blogging.UI/css/app.css";

    #endregion client application css files

    //bootstrap css - ltr/rtl versions
    private const string BOOTSTRAP_LTR = "_content/SeldeLia.DevKit.Web.Blazor.Server/css/bootstrap.min.css";
    private const string BOOTSTRAP_RTL = "_content/SeldeLia.DevKit.Web.Blazor.Server/css/bootstrap.rtl.min.css";

    //animate css (some components use in their style)
    private const string ANIMATE = "_content/SeldeLia.DevKit.Web.Blazor.Server/css/animate.min.css";

    //blazored.toast css which is a defined dependency for this framework
    private const string TOAST = "_content/Blazored.Toast/blazored-toast.min.css";

    //blazored.modal css which is a defined dependency for this framework
    private const string MODAL = "_content/Blazored.Modal/blazored-modal.css";

    //icons libary/module which is a defined dependency for this framework
    private const string ICONS = "_content/SeldeLia.DevKit.Web.Blazor.Server/icons/bootstrap-icons/font/bootstrap-icons.min.css";
    //component module which is a defined dependency for this framework
    private const string COMPONENT = "_content/SeldeLia.DevKit.Web.Blazor.Server/css/component.css";

    #region default bundles css files for client applications

    //for next client application impelentation 
    //you can directly add your new app css module using above sample 
    //as const value (before this section) and add it below for congiguring bundling settings

    //If you need totally custom or another bundling configuration
    //you can configure new bundles like the below examples 
    //and make sure to assign file path constant values of the referenced
    //static resources like css/js files defined "before this secion of code"
    //refer to documentation for using WebOptimization library to understand 
    //what is the BundledFile value for css/js and what are objects of assets inside
    //the isolated bundle (assets supports different extensions of the main file type like js or css for below examples)
    //value of each isolated bundle and its assert are used by the razor library for js/css 
    //so follow MVC documentaton for more understanding
    //make sure you have user the latest version library of WebOptimization

    private const string ADMIN_PANEL_CLIENT = "css/app.css";
    /// <summary>
    /// These paths have no _content prefix, so they point at the host application's own files
    /// rather than a library's.
    /// </summary>
    private const string USER_PANEL_CLIENT = "user-panel/css/app.css";
    private const string WEBSITE_CLIENT = "website/css/app.css";

    /// <summary>
    /// Yields 22 bundles: four each for admin, user, website, general and blog, and two for the
    /// chatbot. cb.general uses the Website file set, so its content matches cb.website.
    /// </summary>
    public static IEnumerable<OptimizationBundleModel> GetBundledCssFiles()
    {
        List<OptimizationBundleModel> result = [];
        result.AddRange(GetBundles("cb.admin.panel", ClientType.AdminPanel, true));
        result.AddRange(GetBundles("cb.user.panel", ClientType.UserPanel, true));
        result.AddRange(GetBundles("cb.website", ClientType.Website, true));
        result.AddRange(GetBundles("cb.general", ClientType.Website, true));
        result.AddRange(GetBundles("cb.chatbot", ClientType.ChatBot, false));
        result.AddRange(GetBundles("cb.blog", ClientType.Blog, true));
        return result;
    }
    /// <summary>
    /// Example: "cb.blog" gives /css/cb.blog.spa.ltr.min.css, .spa.rtl, .nspa.ltr and .nspa.rtl.
    /// Without includeNspa, only the two spa bundles are produced.
    /// </summary>
    private static IEnumerable<OptimizationBundleModel> GetBundles(string fileName, ClientType clientType, bool includeNspa)
    {
        List<OptimizationBundleModel> result = [
            new()
            {
                BundledFile = $"/css/{fileName}.spa.ltr.min.css",
                FilesToBundle = GetCssFilesToBundle(true,false,clientType)
            },
            new()
            {
                BundledFile = $"/css/{fileName}.spa.rtl.min.css",
                FilesToBundle = GetCssFilesToBundle(true,true,clientType)
            }
        ];
        if (includeNspa)
        {
            result.Add(new()
            {
                BundledFile = $"/css/{fileName}.nspa.ltr.min.css",
                FilesToBundle = GetCssFilesToBundle(false, false, clientType)
            });
            result.Add(new()
            {
                BundledFile = $"/css/{fileName}.nspa.rtl.min.css",
                FilesToBundle = GetCssFilesToBundle(false, true, clientType)
            });
        }
        return result;
    }
    /// <summary>
    /// Order: animate, then toast and modal for spa only, icons, bootstrap, the component styles,
    /// and finally client-specific files so that they can override the shared ones.
    /// </summary>
    private static string[] GetCssFilesToBundle(bool spa, bool rtl, ClientType clientType)
    {
        List<string> files = [
            //general css  
            ANIMATE
        ];

        if (spa)
        {
            files.Add(TOAST);
            files.Add(MODAL);
        }
        files.Add(ICONS);
        // RTL only swaps the bootstrap file; every other file is the same in both directions.
        files.Add(rtl ? BOOTSTRAP_RTL : BOOTSTRAP_LTR);
        files.Add(COMPONENT);

        //specific css for each application
        switch (clientType)
        {
            // The admin panel also pulls in the chatbot widget and conversation styles, pricing
            // styles, and the six split module parts in numeric order.
            case ClientType.AdminPanel:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(PRICING_PLANS);
                files.Add(ADMIN_PANEL_CLIENT_MODULE_PART_1);
                files.Add(ADMIN_PANEL_CLIENT_MODULE_PART_2);
                files.Add(ADMIN_PANEL_CLIENT_MODULE_PART_3);
                files.Add(ADMIN_PANEL_CLIENT_MODULE_PART_4);
                files.Add(ADMIN_PANEL_CLIENT_MODULE_PART_5);
                files.Add(ADMIN_PANEL_CLIENT_MODULE_PART_6);
                files.Add(CHAT_BOT_CONVERSATION);
                
                files.Add(ADMIN_PANEL_CLIENT);
                //for code file editor
                files.Add(BLOGGING_EDITOR);
                break;
            // The chatbot bundle gets no layout, pricing or widget styles, only its own file.
            case ClientType.ChatBot:
                files.Add(CHAT_BOT);
                break;
            case ClientType.Website:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(PRICING_PLANS);
                files.Add(WEBSITE_CLIENT_MODULE);
                files.Add(WEBSITE_CLIENT);
                break;
            case ClientType.UserPanel:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(PRICING_PLANS);
                files.Add(USER_PANEL_CLIENT_MODULE);
                files.Add(USER_PANEL_CLIENT);
                break;
            // The blog bundle adds only its own styles, not the editor styles.
            case ClientType.Blog:
                files.Add(BLOGGING);
                break;
        }
        return [.. files];
    }

    #endregion bundles css files for client applications
}
