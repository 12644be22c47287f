namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 当前页改变
    /// </summary>
    public class CurrentCellPageChangeEvent : NY.Common.Bus.Event
    {
    }
}
