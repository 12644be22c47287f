using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示热备命令
    /// </summary>
    public class ShowBackupCommand : NY.Common.Bus.Command
    {
    }
}
