using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示查找命令
    /// </summary>
    public class ShowSearchCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
