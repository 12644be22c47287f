namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 恢复回收站中的子表
    /// </summary>
    public class RecoverDeletedSubInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Takes the same id as ClearDeletedSubInfoCommand, which deletes the sub-table for good
        /// instead.
        /// </summary>
        public string SubInfoId { get; set; }
    }
}
