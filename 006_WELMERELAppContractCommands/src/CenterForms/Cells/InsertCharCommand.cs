namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 插入特殊文本命令
    /// </summary>
    public class InsertCharCommand : NY.Common.Bus.Command
    {
    }
}
