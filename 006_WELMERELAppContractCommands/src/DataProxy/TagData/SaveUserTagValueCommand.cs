namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 保存用户为标识填写的值
    /// </summary>
    public class SaveUserTagValueCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The value is stored against this tag id.
        /// </summary>
        public string TagId { get; set; }

        public string Value { get; set; }
    }
}
