namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 复制命令
    /// </summary>
    public class CopyCommand : NY.Common.Bus.Command
    {
    }
}
