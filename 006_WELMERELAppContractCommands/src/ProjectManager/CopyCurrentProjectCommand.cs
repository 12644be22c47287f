namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 复制当前工程
    /// </summary>
    public class CopyCurrentProjectCommand : NY.Common.Bus.Command
    {
    }
}
