namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 关闭关联窗口
    /// </summary>
    public class CloseRelationFormEvent : NY.Common.Bus.Event
    {
    }
}
