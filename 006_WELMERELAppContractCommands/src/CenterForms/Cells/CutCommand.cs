namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 剪切命令
    /// </summary>
    public class CutCommand : NY.Common.Bus.Command
    {
    }
}
