using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.AppContract.Commands.TemplateManager.Models;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过一个主版理由信息的guid来获取到一个理由具体的路径（用在标准单উ日载入界面）
    /// </summary>
    public class GetPathDataForLi2Command : Command
    {
        /// <summary>
        /// 理由的保存路径
        /// </summary>
        public string LiPath { get; set; }

        /// <summary>
        /// 当前供指定理由显示的信息的id
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 返回路径数据，失败则是null
        /// </summary>
        public List<TemplatePathNodeModel> ReturnPathData { get; set; }
    }
}
