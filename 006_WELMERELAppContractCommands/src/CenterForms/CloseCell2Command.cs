using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 关闭Cell2命令
    /// </summary>
    public class CloseCell2Command : NY.Common.Bus.Command
    {
    }
}
