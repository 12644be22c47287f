using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.RelationAccounts
{
    /// <summary>保存多个资料关联的专业和省份组</summary>
    public class SaveRelationAccountsCommand : Command
    {
        /// <summary>要保存的专业和省份组</summary>
        public List<string> AccountNames { get; set; }
    }
}
