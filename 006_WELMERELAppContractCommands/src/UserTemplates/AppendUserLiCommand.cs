namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 把表格内容作为理由追加到个人表格下
    /// </summary>
    public class AppendUserLiCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Id of the personal table that the new reason is appended under.
        /// </summary>
        public string InfoId { get; set; }

        public string Name { get; set; }

        public byte[] CellContent { get; set; }
    }
}
