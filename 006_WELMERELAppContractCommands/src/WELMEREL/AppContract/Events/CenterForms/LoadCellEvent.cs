namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 表格已加载
    /// </summary>
    public class LoadCellEvent : NY.Common.Bus.Event
    {
    }
}
