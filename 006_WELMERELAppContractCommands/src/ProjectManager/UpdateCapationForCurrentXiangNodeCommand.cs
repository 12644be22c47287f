namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 更新当前项节点的标题
    /// </summary>
    public class UpdateCapationForCurrentXiangNodeCommand : NY.Common.Bus.Command
    {
    }
}
