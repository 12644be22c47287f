namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 彻底删除回收站中的表格
    /// </summary>
    public class ClearDeletedInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Takes the same id as RecoverDeletedInfoCommand, which restores the table instead.
        /// </summary>
        public string InfoId { get; set; }
    }
}
