using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 获取全部关联（id 到名称）
    /// </summary>
    public class QueryRelationsCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Keys are relation ids and values are names. The keys are the ids the other relation
        /// commands take.
        /// </summary>
        public Dictionary<string, string> ReturnList { get; set; }
    }
}
