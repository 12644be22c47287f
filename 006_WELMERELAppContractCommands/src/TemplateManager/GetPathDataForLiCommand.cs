/*
 * Bus command that resolves a template Li id into the same TemplatePathNodeModel list shape used
 * by the info and personal-Li path commands.
 */
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.AppContract.Commands.TemplateManager.Models;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过一个主版理由信息的guid来获取到一个理由具体的路径
    /// </summary>
    public class GetPathDataForLiCommand : Command
    {
        /// <summary>
        /// Id of a template Li; personal Li ids go through GetPathDataForUserLiCommand instead.
        /// </summary>
        public string LiId { get; set; }

        /// <summary>
        /// 返回路径数据，失败则是null
        /// </summary>
        public List<TemplatePathNodeModel> ReturnPathData { get; set; }
    }
}
