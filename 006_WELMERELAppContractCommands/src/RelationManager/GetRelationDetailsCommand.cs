namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 获取关联的详细信息
    /// </summary>
    public class GetRelationDetailsCommand : NY.Common.Bus.Command
    {
        public string Id { get; set; }
    }
}
