namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 刷新全部表格
    /// </summary>
    public class RefreshAllTableCommand : NY.Common.Bus.Command
    {
    }
}
