namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 彻底删除回收站中的子表
    /// </summary>
    public class ClearDeletedSubInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Takes the same id as RecoverDeletedSubInfoCommand, which restores the sub-table instead.
        /// </summary>
        public string SubInfoId { get; set; }
    }
}
