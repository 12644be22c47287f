namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 转到表格节点
    /// </summary>
    public class TurnToInfoNodeCommand : NY.Common.Bus.Command
    {
        public string InfoId { get; set; }

        /// <summary>
        /// 转到后打开的子表名称；为 null 时不打开子表
        /// </summary>
        public string OpenSubInfoName { get; set; }
    }
}
