namespace WELMEREL.AppContract.Events.UserSession
{
    /// <summary>
    /// 用户状态改变事件
    /// </summary>
    public class UserStateChangeEvent : NY.Common.Bus.Event
    {
    }
}
