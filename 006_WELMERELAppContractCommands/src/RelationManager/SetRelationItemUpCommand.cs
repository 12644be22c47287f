namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 关联上移
    /// </summary>
    public class SetRelationItemUpCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Id of the relation to move one place up.
        /// </summary>
        public string RelationId { get; set; }
    }
}
