namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 在模板树中显示 uri 对应的节点
    /// </summary>
    public class ShowNodeByUriCommand : NY.Common.Bus.Command
    {
        public string InfoUri { get; set; }
    }
}
