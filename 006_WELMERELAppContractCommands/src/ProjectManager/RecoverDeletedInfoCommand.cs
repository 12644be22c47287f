namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 恢复回收站中的表格
    /// </summary>
    public class RecoverDeletedInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Takes the same id as ClearDeletedInfoCommand, which deletes the table for good instead.
        /// </summary>
        public string InfoId { get; set; }
    }
}
