// Stand-in for SeldeLia.DevKit.Core's CoreResource (the maker's sibling package, not in this repository):
// the keys the library's components read; their English texts are in CoreResource.resx beside it.
namespace SeldeLia.DevKit.Core.Resources;

public class CoreResource
{
    public const string Home = nameof(Home);
    public const string Login = nameof(Login);
    public const string Dashboard = nameof(Dashboard);
    public const string Confirm_Dialog_Message = nameof(Confirm_Dialog_Message);
    public const string Confirm_Dialog_Confirm_Btn = nameof(Confirm_Dialog_Confirm_Btn);
    public const string Confirm_Dialog_Cancel_Btn = nameof(Confirm_Dialog_Cancel_Btn);
    public const string Information_Dialog_Message = nameof(Information_Dialog_Message);
    public const string Information_Dialog_Continue_Btn = nameof(Information_Dialog_Continue_Btn);
    public const string Information_Dialog_Cancel_Btn = nameof(Information_Dialog_Cancel_Btn);
    public const string Connection_State_Error_Title = nameof(Connection_State_Error_Title);
    public const string Connection_State_Error_Content = nameof(Connection_State_Error_Content);
    public const string Connection_State_Reload_Btn = nameof(Connection_State_Reload_Btn);
    public const string Connection_State_Disconnect_Title = nameof(Connection_State_Disconnect_Title);
    public const string Connection_State_Disconnect_Content = nameof(Connection_State_Disconnect_Content);
    public const string Connection_State_Reconnect_Title = nameof(Connection_State_Reconnect_Title);
    public const string Connection_State_Reject_Title = nameof(Connection_State_Reject_Title);
    public const string Connection_State_Reject_Content = nameof(Connection_State_Reject_Content);
    public const string Connection_State_Retry_Btn = nameof(Connection_State_Retry_Btn);
    public const string Total_Records = nameof(Total_Records);
    public const string Page = nameof(Page);
    public const string Of = nameof(Of);
}
