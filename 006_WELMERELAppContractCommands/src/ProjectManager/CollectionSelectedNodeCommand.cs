namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 汇总选中节点
    /// </summary>
    public class CollectionSelectedNodeCommand : NY.Common.Bus.Command
    {
    }
}
