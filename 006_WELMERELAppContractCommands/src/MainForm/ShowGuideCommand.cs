using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示引导命令
    /// </summary>
    public class ShowGuideCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
