namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 个人表格加载完成
    /// </summary>
    public class LoadUserTemplateEvent : NY.Common.Bus.Event
    {
    }
}
