namespace SeldeLia.DevKit.Web.Blazor.Server.Resources;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
public class BlazorServerResource {

    private static System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal BlazorServerResource() {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                System.Resources.ResourceManager temp = new System.Resources.ResourceManager("SeldeLia.DevKit.Web.Blazor.Server.Resources.BlazorServerResource", typeof(BlazorServerResource).Assembly);
                resourceMan = temp;
            }

            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }

    public static string Confirm_Dialog_Cancel_Btn {
        get {
            return ResourceManager.GetString("Confirm_Dialog_Cancel_Btn", resourceCulture);
        }
    }
    
    public static string Confirm_Dialog_Confirm_Btn {
        get {
            return ResourceManager.GetString("Confirm_Dialog_Confirm_Btn", resourceCulture);
        }
    }
    
    public static string Confirm_Dialog_Message {
        get {
            return ResourceManager.GetString("Confirm_Dialog_Message", resourceCulture);
        }
    }
    
    public static string Confirm_Dialog_Title {
        get {
            return ResourceManager.GetString("Confirm_Dialog_Title", resourceCulture);
        }
    }
    
    public static string Connection_State_Disconnect_Content {
        get {
            return ResourceManager.GetString("Connection_State_Disconnect_Content", resourceCulture);
        }
    }
    
    public static string Connection_State_Disconnect_Title {
        get {
            return ResourceManager.GetString("Connection_State_Disconnect_Title", resourceCulture);
        }
    }
    
    public static string Connection_State_Error_Content {
        get {
            return ResourceManager.GetString("Connection_State_Error_Content", resourceCulture);
        }
    }
    
    public static string Connection_State_Error_Title {
        get {
            return ResourceManager.GetString("Connection_State_Error_Title", resourceCulture);
        }
    }
    
    public static string Connection_State_Reconnect_Content {
        get {
            return ResourceManager.GetString("Connection_State_Reconnect_Content", resourceCulture);
        }
    }
    
    public static string Connection_State_Reconnect_Title {
        get {
            return ResourceManager.GetString("Connection_State_Reconnect_Title", resourceCulture);
        }
    }
    
    public static string Connection_State_Reject_Content {
        get {
            return ResourceManager.GetString("Connection_State_Reject_Content", resourceCulture);
        }
    }
    
    public static string Connection_State_Reject_Title {
        get {
            return ResourceManager.GetString("Connection_State_Reject_Title", resourceCulture);
        }
    }
    
    public static string Connection_State_Reload_Btn {
        get {
            return ResourceManager.GetString("Connection_State_Reload_Btn", resourceCulture);
        }
    }
    
    public static string Connection_State_Retry_Btn {
        get {
            return ResourceManager.GetString("Connection_State_Retry_Btn", resourceCulture);
        }
    }
    
    public static string Error_Authorization_Message {
        get {
            return ResourceManager.GetString("Error_Authorization_Message", resourceCulture);
        }
    }
    
    public static string Error_Authorization_Title {
        get {
            return ResourceManager.GetString("Error_Authorization_Title", resourceCulture);
        }
    }
    
    public static string Error_NotFound_Message {
        get {
            return ResourceManager.GetString("Error_NotFound_Message", resourceCulture);
        }
    }
    
    public static string Error_NotFound_Title {
        get {
            return ResourceManager.GetString("Error_NotFound_Title", resourceCulture);
        }
    }
    
    public static string Error_Page_Content {
        get {
            return ResourceManager.GetString("Error_Page_Content", resourceCulture);
        }
    }
    
    public static string Error_Page_Home_Btn {
        get {
            return ResourceManager.GetString("Error_Page_Home_Btn", resourceCulture);
        }
    }
    
    public static string Error_Page_Title {
        get {
            return ResourceManager.GetString("Error_Page_Title", resourceCulture);
        }
    }
    
    public static string Information_Dialog_Cancel_Btn {
        get {
            return ResourceManager.GetString("Information_Dialog_Cancel_Btn", resourceCulture);
        }
    }

    public static string Information_Dialog_Continue_Btn {
        get {
            return ResourceManager.GetString("Information_Dialog_Continue_Btn", resourceCulture);
        }
    }
    
    public static string Information_Dialog_Message {
        get {
            return ResourceManager.GetString("Information_Dialog_Message", resourceCulture);
        }
    }
    
    public static string Information_Dialog_Title {
        get {
            return ResourceManager.GetString("Information_Dialog_Title", resourceCulture);
        }
    }
}
