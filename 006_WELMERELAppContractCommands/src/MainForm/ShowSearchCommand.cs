using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示查找命令
    /// </summary>
    public class ShowSearchCommand : NY.Common.Bus.Command
    {
    }
}
