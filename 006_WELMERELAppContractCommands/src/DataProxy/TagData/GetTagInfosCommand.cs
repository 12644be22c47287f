using System.Collections.Generic;
using WELMEREL.Contract.Entities.Tags;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取全部标识
    /// </summary>
    public class GetTagInfosCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The full tag list; null until the command is handled.
        /// </summary>
        public List<TagInfo> ReturnList { get; set; }
    }
}
