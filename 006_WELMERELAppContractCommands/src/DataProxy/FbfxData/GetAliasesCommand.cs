using System.Collections.Generic;
using WELMEREL.Contract.Entities.Tags;

namespace WELMEREL.AppContract.Commands.DataProxy.FbfxData
{
    /// <summary>
    /// 获取全部标识别名
    /// </summary>
    public class GetAliasesCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The handler fills this output; it stays null until the command is handled.
        /// </summary>
        public List<Alias> ReturnList { get; set; }
    }
}
