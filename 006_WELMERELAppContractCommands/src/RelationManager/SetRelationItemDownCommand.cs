namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 关联下移
    /// </summary>
    public class SetRelationItemDownCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Id of the relation to move one place down.
        /// </summary>
        public string RelationId { get; set; }
    }
}
