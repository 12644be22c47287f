/*
 * Bus command that sends an info id and receives its path as a list of TemplatePathNodeModel.
 * Callers must check ReturnPathData for null before using it.
 */
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.AppContract.Commands.TemplateManager.Models;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过信息的guid来获取到具体路径信息(父节点在前面)
    /// </summary>
    public class GetPathDataForInfoCommand : Command
    {
        /// <summary>
        /// Id of the info item whose path is resolved.
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 返回路径数据，失败则是null
        /// </summary>
        public List<TemplatePathNodeModel> ReturnPathData { get; set; }
    }
}
