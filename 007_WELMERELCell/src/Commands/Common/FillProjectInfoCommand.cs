using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 向表格中填充工程信息
    /// </summary>
    public class FillProjectInfoCommand : Command
    {
        /// <summary>
        /// 是否为统计表格
        /// </summary>
        public bool IsStatTable { get; set; }
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 是否自动填写表格编号
        /// </summary>
        public bool AutoFillTableNumber { get; set; }
        /// <summary>
        /// 工程名称
        /// </summary>
        public string ProjectInfoName { get; set; }
        /// <summary>
        /// 工程编号
        /// </summary>
        public int ProjectInfoSortNo { get; set; }
        /// <summary>
        /// Called when needed for the sub-project name, number and part name instead of passing
        /// fixed strings.
        /// </summary>
        public XFunc<string> GetProjectInfoFbfxName { get; set; }
        public XFunc<string> GetProjectInfoFbfxNumber { get; set; }
        public XFunc<string> GetProjectInfoFbfxBuZiName { get; set; }
    }
}
