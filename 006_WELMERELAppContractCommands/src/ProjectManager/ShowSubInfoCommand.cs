namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 显示当前表格中排序号为 SortNo 的子表
    /// </summary>
    public class ShowSubInfoCommand : NY.Common.Bus.Command
    {
        public int SortNo { get; set; }
    }
}
