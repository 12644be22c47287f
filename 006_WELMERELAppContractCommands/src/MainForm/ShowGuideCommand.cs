using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示引导命令
    /// </summary>
    public class ShowGuideCommand : NY.Common.Bus.Command
    {
    }
}
