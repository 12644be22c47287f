namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板树已清空
    /// </summary>
    public class ClearTemplateTreeViewEvent : NY.Common.Bus.Event
    {
    }
}
