using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 关闭Cell2命令
    /// </summary>
    public class CloseCell2Command : LANRIVEX.Common.Bus.Command
    {
    }
}
