using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    /// <summary>获取资料关联的专业和省份组</summary>
    public class GetRelationAccountsCommand : Command
    {
        /// <summary>返回的资料关联账户专业和省份组的组合</summary>
        public List<string> ReturnAccounts { get; set; }
    }
}
