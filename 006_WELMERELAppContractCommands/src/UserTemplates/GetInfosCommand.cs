using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取全部个人表格
    /// </summary>
    public class GetInfosCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The handler fills this with every personal table, not just one level.
        /// </summary>
        public List<Contract.Entities.UserTables.Info> ReturnData { get; set; }
    }
}
