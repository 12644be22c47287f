using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示CHM命令
    /// </summary>
    public class ShowChmCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
