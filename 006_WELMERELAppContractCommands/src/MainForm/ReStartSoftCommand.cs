using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 重启软件命令
    /// </summary>
    public class ReStartSoftCommand : NY.Common.Bus.Command
    {
    }
}
