namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 重做命令
    /// </summary>
    public class ReDoCommand : NY.Common.Bus.Command
    {
    }
}
