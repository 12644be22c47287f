namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 关闭当前工程（广播命令）
    /// </summary>
    public class CloseProjectCommand : NY.Common.Bus.Command
    {
    }
}
