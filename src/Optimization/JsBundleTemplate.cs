namespace SeldeLia.DevKit.Web.Blazor.Server.Optimization;

using System.Collections.Generic;

/// <summary>
/// Builds the JS bundle definitions that WebOptimizer registers at startup. Script order is
/// execution order, so dependencies must come before the files that use them.
/// </summary>
internal class JsBundleTemplate()
{
    #region client application javascript files
    //admin panel application js modules
    private const string ADMIN_PANEL_CLIENT_MODULE = "_content/SeldeLia.DevKit.Clients.AdminPanel/js/app.js";
    
    //user panel application js module
    private const string USER_PANEL_CLIENT_MODULE = "_content/SeldeLia.DevKit.Clients.WebApp/user-panel/js/app.js";
    
    //website application js module
    private const string WEBSITE_CLIENT_MODULE = "_content/SeldeLia.DevKit.Clients.WebApp/website/js/app.js";
    

    //shared daisyui (simple) layout js module
    private const string SIMPLE_LAYOUT_SHARED = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/simple-layout.js";
    //chatbot js modules
    private const string CHAT_BOT_WIDGET = "_content/SeldeLia.DevKit.AIChatBot.UI/js/chatbot-widget.js";
    private const string CHAT_BOT = "_content/SeldeLia.DevKit.AIChatBot.UI/js/chatbot.js";

    //js modules for blog and editor
    private const string BLOGGING = "_content/SeldeLia.DevKit.Blogging.UI/js/app.js";
    private const string BLOGGING_EDITOR = "_content/SeldeLia.DevKit.Blogging.UI/js/easymde.min.js";
    #endregion client application javascript files

    #region client application javascript files

    //jquery library for client applications including invaluable form functions
    private const string JQUERY = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/jquery.min.js";

    //jquery validation core library
    private const string JQUERY_VALIDATE = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/jquery.validate.min.js";

    //jquery validation unobtrusive library
    private const string JQUERY_UNOBTRUSIVE = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/jquery.validate.unobtrusive.min.js";

    //jquery unobtrusive ajax library for client that use mpa (multiple page application) 
    private const string JQUERY_UNOBTRUSIVE_AJAX = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/jquery.unobtrusive-ajax.min.js";

    
    //bootstrap js library
    private const string BOOTSTRAP = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/bootstrap.bundle.min.js";

    //modal library js (which is a dependency for front application)
    private const string MODAL = "_content/Blazored.Modal/blazored.modal.js";

    //main library js for material component (included in all applications)
    private const string COMPONENT = "_content/SeldeLia.DevKit.Web.Blazor.Server/js/component.js";

    #endregion client application javascript files

    #region default bundles js files for client applications

    //for next client application implem
    //you can directly add your new app js module using above sample 
    //as const value (before this section) and add it below for congiguring bundling settings

    //If you need a totally custom or another bundling configuration
    //you can configure new bundles like the below examples 
    //and make sure to assign file path constant values of the referenced
    //static resources like css/js files defined "before this secion of code"
    //refer to documentation for using WebOptimization library to understand 
    //what is the BundledFile value for css/js and what are objects of assets inside
    //the isolated bundle (assets supports different extensions of the main file type like js or css for below examples)
    //value of each isolated bundle and its assert are used by the razor library for js/css 
    //so follow MVC documentaton for more understanding
    //make sure you have user the latest version library of WebOptimization
    private const string ADMIN_PANEL_CLIENT = "js/app.js";
    private const string USER_PANEL_CLIENT = "user-panel/js/app.js";
    private const string WEBSITE_CLIENT = "website/js/app.js";

    /// <summary>
    /// Yields 8 bundles: a spa and an nspa bundle each for admin panel, web app, general and blog.
    /// Scripts have no ltr or rtl variants.
    /// </summary>
    public static IEnumerable<OptimizationBundleModel> GetBundledJsFiles()
    {
        List<OptimizationBundleModel> result = [];
        result.AddRange(GetBundles("cb.admin.panel", ClientType.AdminPanel, true));
        result.AddRange(GetBundles("cb.webapp", ClientType.WebApp, true));
        // ClientType.General matches no case below, so its bundles hold only the shared files.
        result.AddRange(GetBundles("cb.general", ClientType.General, true));
        result.AddRange(GetBundles("cb.blog", ClientType.Blog, true));
        return result;
    }
    private static IEnumerable<OptimizationBundleModel> GetBundles(string fileName, ClientType clientType, bool includeNspa)
    {
        List<OptimizationBundleModel> result = [
            new()
            {
                // Example: "cb.blog" gives /js/cb.blog.spa.min.js, and /js/cb.blog.nspa.min.js
                // when includeNspa is true.
                BundledFile = $"/js/{fileName}.spa.min.js",
                FilesToBundle = GetJsFilesToBundle(true,clientType)
            }
        ];
        if (includeNspa)
        {
            result.Add(new()
            {
                BundledFile = $"/js/{fileName}.nspa.min.js",
                FilesToBundle = GetJsFilesToBundle(false, clientType)
            });
        }
        return result;
    }
    private static string[] GetJsFilesToBundle(bool spa, ClientType clientType)
    {
        // jQuery comes first because the validation and unobtrusive scripts added after it depend
        // on it.
        List<string> files = [
            JQUERY,
            BOOTSTRAP
        ];
        // Spa bundles get the modal script. Nspa bundles get form validation and unobtrusive AJAX
        // instead, for full-page form posts.
        if (spa)
        {
            files.Add(MODAL);
        }
        else
        {
            files.Add(JQUERY_VALIDATE);
            files.Add(JQUERY_UNOBTRUSIVE);
            files.Add(JQUERY_UNOBTRUSIVE_AJAX);
        }
        files.Add(COMPONENT);

        //specific js for each application
        switch (clientType)
        {
            case ClientType.AdminPanel:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(CHAT_BOT);
                files.Add(ADMIN_PANEL_CLIENT_MODULE);
                files.Add(ADMIN_PANEL_CLIENT);
                //for code file editor
                files.Add(BLOGGING_EDITOR);
                break;
            case ClientType.Website:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(CHAT_BOT);
                files.Add(WEBSITE_CLIENT_MODULE);
                files.Add(WEBSITE_CLIENT);
                break;
            case ClientType.UserPanel:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(CHAT_BOT);
                files.Add(USER_PANEL_CLIENT_MODULE);
                files.Add(USER_PANEL_CLIENT);
                break;
            // WebApp combines both user panel and website scripts. The user panel files load
            // first.
            case ClientType.WebApp:
                files.Add(SIMPLE_LAYOUT_SHARED);
                files.Add(CHAT_BOT_WIDGET);
                files.Add(CHAT_BOT);
                files.Add(USER_PANEL_CLIENT_MODULE);
                files.Add(USER_PANEL_CLIENT);
                files.Add(WEBSITE_CLIENT_MODULE);
                files.Add(WEBSITE_CLIENT);
                break;
            case ClientType.Blog:
                files.Add(BLOGGING);
                break;
        }
        return [.. files];
    }

    #endregion bundles js files for client applications
}
