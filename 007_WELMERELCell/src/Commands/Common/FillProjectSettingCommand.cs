using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 向表格中填充项目设置
    /// </summary>
    public class FillProjectSettingCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 填充全部
        /// </summary>
        public bool AllFill { get; set; }
        /// <summary>
        /// Limits how many sheets are filled; null means no limit is given.
        /// </summary>
        public int? LimitedSheet { get; set; }
        /// <summary>
        /// 获取项目标签的值
        /// </summary>
        public XFunc<string,string> GetProjectTagFirstValue { get; set; }
        /// <summary>
        /// 通过标签获取标签的值
        /// </summary>
        public XFunc<string ,string> GetTagFirstValue { get; set; }
    }
    
}
