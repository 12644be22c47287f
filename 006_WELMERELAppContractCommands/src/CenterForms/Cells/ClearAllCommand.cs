namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除全部命令
    /// </summary>
    public class ClearAllCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
