namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 删除文本命令
    /// </summary>
    public class DeleteTextCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
