namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板加载完成
    /// </summary>
    public class LoadTemplateCompletedEvent : NY.Common.Bus.Event
    {
    }
}
