namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 备份当前工程
    /// </summary>
    public class BackupCurrentProjectCommand : NY.Common.Bus.Command
    {
    }
}
