/*
 * Bus command that takes one Uri and returns a list of template Li entities in ReturnData.
 */
using System;
using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过信息的uri来获取到信息对应的理由集合，uri=null则获取到所有没有绑定信息的理由
    /// </summary>
    public class GetLiesByUriCommand : Command
    {
        /// <summary>
        /// Null is a meaningful value here, not an error.
        /// </summary>
        public string Uri { get; set; }

        public List<Contract.Entities.Templates.Li> ReturnData { get; set; }
    }
}
