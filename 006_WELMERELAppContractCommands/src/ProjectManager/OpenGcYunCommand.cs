namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 打开云端备份
    /// </summary>
    public class OpenGcYunCommand : NY.Common.Bus.Command
    {
    }
}
