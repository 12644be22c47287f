namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 确保表格节点可见
    /// </summary>
    public class InfoEnsureVisibleCommand : NY.Common.Bus.Command
    {
    }
}
