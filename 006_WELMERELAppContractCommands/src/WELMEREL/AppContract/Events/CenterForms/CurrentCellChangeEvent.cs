namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 当前单元格改变
    /// </summary>
    public class CurrentCellChangeEvent : NY.Common.Bus.Event
    {
    }
}
