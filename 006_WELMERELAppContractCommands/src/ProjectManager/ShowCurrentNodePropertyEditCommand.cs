namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 编辑当前节点属性
    /// </summary>
    public class ShowCurrentNodePropertyEditCommand : NY.Common.Bus.Command
    {
    }
}
