namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 撤销命令
    /// </summary>
    public class UnDoCommand : NY.Common.Bus.Command
    {
    }
}
