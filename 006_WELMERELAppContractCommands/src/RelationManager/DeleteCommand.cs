namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 删除关联
    /// </summary>
    public class DeleteCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The relation id, as returned in ReturnId or found as a key of
        /// QueryRelationsCommand.ReturnList.
        /// </summary>
        public string Id { get; set; }
    }
}
