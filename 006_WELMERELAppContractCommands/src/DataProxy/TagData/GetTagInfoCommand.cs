using WELMEREL.Contract.Entities.Tags;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 按 id 获取一个标识
    /// </summary>
    public class GetTagInfoCommand : NY.Common.Bus.Command
    {
        public string TagId { get; set; }

        /// <summary>
        /// The tag for TagId; null until the command is handled.
        /// </summary>
        public TagInfo ReturnTagInfo { get; set; }
    }
}
