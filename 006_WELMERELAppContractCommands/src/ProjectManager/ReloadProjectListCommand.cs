namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 重新加载工程列表
    /// </summary>
    public class ReloadProjectListCommand : NY.Common.Bus.Command
    {
    }
}
