namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除格式命令
    /// </summary>
    public class ClearFormatCommand : NY.Common.Bus.Command
    {
    }
}
