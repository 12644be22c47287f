namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 工程中没有选中的表格
    /// </summary>
    public class ShowEmptyEvent : NY.Common.Bus.Event
    {
    }
}
