namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 选择全部命令
    /// </summary>
    public class SelectAllCommand : NY.Common.Bus.Command
    {
    }
}
