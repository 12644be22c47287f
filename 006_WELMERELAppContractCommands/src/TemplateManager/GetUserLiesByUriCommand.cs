/*
 * Bus command that lists personal Li entities for an info save path into ReturnData.
 */
using System;
using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过信息的保存路径来获取个人理由，如果没有传递路径则获取的是未绑定任何信息项的个人理由
    /// </summary>
    public class GetUserLiesByUriCommand : Command
    {
        /// <summary>
        /// Leaving this unset is a valid request, not a missing argument.
        /// </summary>
        public string Uri { get; set; }

        public List<Contract.Entities.TemplateUserLies.Li> ReturnData { get; set; }
    }
}
