namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 把表格内容作为理由追加到模板的表格下
    /// </summary>
    public class AppendUserLiCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// InfoNotFoundError is the result when the template table named by MbInfoUri cannot be
        /// found.
        /// </summary>
        public enum ResultType
        {
            Success,
            /// <summary>
            /// 找不到模板表格
            /// </summary>
            InfoNotFoundError,
            NoMbInfo,
            NotFound
        }

        /// <summary>
        /// Uri of the template table that the new reason is appended under.
        /// </summary>
        public string MbInfoUri { get; set; }

        public string Name { get; set; }

        public byte[] CellContent { get; set; }

        public ResultType ReturnResult { get; set; }
    }
}
