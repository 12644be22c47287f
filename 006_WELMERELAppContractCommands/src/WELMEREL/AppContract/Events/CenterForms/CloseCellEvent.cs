namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 表格已关闭
    /// </summary>
    public class CloseCellEvent : NY.Common.Bus.Event
    {
    }
}
