namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 个人表格有变化
    /// </summary>
    public class InfosChangeEvent : NY.Common.Bus.Event
    {
    }
}
