namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 为选中节点生成原始记录
    /// </summary>
    public class BuildOrinigalRecordForSelectedNodeCommand : NY.Common.Bus.Command
    {
    }
}
