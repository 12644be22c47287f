namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取用户为标识保存的值
    /// </summary>
    public class GetUserTagValueCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Named TagId1 here but TagId on SaveUserTagValueCommand, so senders must use each name as
        /// it stands.
        /// </summary>
        public string TagId1 { get; set; }

        public string ReturnValue { get; set; }
    }
}
