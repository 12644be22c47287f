namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 个人表格中没有选中的表格
    /// </summary>
    public class ShowEmptyEvent : NY.Common.Bus.Event
    {
    }
}
