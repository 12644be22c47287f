namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 显示关联窗口
    /// </summary>
    public class ShowRelationFormEvent : NY.Common.Bus.Event
    {
    }
}
