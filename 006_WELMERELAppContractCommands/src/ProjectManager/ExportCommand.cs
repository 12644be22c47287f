namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 导出当前工程
    /// </summary>
    public class ExportCommand : NY.Common.Bus.Command
    {
    }
}
