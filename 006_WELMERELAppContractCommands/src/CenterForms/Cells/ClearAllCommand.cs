namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除全部命令
    /// </summary>
    public class ClearAllCommand : NY.Common.Bus.Command
    {
    }
}
