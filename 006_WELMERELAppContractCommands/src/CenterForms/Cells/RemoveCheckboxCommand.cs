namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 移除复选框命令
    /// </summary>
    public class RemoveCheckboxCommand : NY.Common.Bus.Command
    {
    }
}
