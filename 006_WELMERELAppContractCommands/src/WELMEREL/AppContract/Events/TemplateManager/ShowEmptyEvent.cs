namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板中没有选中的表格
    /// </summary>
    public class ShowEmptyEvent : NY.Common.Bus.Event
    {
    }
}
