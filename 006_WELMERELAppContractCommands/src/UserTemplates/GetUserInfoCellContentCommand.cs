namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取个人表格的内容
    /// </summary>
    public class GetUserInfoCellContentCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Id of the personal table whose content is returned.
        /// </summary>
        public string Id { get; set; }

        public byte[] ReturnCellContent { get; set; }
    }
}
