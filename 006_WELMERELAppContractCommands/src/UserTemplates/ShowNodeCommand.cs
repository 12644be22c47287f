namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 在个人表格树中显示节点
    /// </summary>
    public class ShowNodeCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Id of the personal table node to show in the tree.
        /// </summary>
        public string InfoId { get; set; }
    }
}
