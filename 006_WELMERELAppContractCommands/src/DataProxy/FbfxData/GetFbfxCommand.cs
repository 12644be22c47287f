using WELMEREL.Contract.Entities.Fbfxs;

namespace WELMEREL.AppContract.Commands.DataProxy.FbfxData
{
    /// <summary>
    /// 按 id 获取分部分项
    /// </summary>
    public class GetFbfxCommand : NY.Common.Bus.Command
    {
        public string Id { get; set; }

        /// <summary>
        /// The record for Id; null until a handler sets it.
        /// </summary>
        public FbfxInfo ReturnData { get; set; }
    }
}
