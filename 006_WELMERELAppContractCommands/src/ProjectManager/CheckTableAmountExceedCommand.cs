namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 检查表格数量是否超出非 VIP 的上限
    /// </summary>
    public class CheckTableAmountExceedCommand : NY.Common.Bus.Command
    {
    }
}
