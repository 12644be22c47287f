/*
 * Counterpart of GetPathDataForLiCommand for personal Li entries, and its result list follows the
 * same null-on-failure rule.
 */
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.AppContract.Commands.TemplateManager.Models;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过一个理由信息的guid来获取到一个理由具体的路径
    /// </summary>
    public class GetPathDataForUserLiCommand : Command
    {
        /// <summary>
        /// Id of a personal Li, the same kind of id that GetUserLiByIdCommand loads by Id.
        /// </summary>
        public string UserLiId { get; set; }

        /// <summary>
        /// 返回路径数据，失败则是null
        /// </summary>
        public List<TemplatePathNodeModel> ReturnPathData { get; set; }
    }
}
