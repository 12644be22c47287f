namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 为选中节点生成报验单
    /// </summary>
    public class BuildBydForSelectedNodeCommand : NY.Common.Bus.Command
    {
    }
}
