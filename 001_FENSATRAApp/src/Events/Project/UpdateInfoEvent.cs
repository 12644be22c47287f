using FENSATRA.Contract.Entites;
using NY.Common.Bus;

namespace FENSATRA.App.Events.Project
{
    /// <summary>
    /// 更新信息事件
    /// </summary>
    public class UpdateInfoEvent : Event
    {
        /// <summary>
        /// 项目DB文件
        /// </summary>
        public string ProjectDBPath { get; set; }

        /// <summary>
        /// 信息id
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public InfoType Type { get; set; }

        /// <summary>
        /// 建部
        /// </summary>
        public string JianBu { get; set; }

        /// <summary>
        /// 建编
        /// </summary>
        public string JianNo { get; set; }
    }
}
