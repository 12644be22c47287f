using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示CHM命令
    /// </summary>
    public class ShowChmCommand : NY.Common.Bus.Command
    {
    }
}
