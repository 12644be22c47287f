using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using System.Collections.Generic;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 编辑或创建检验向表格式
    /// </summary>
    public class BuildYuanCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 工程名称
        /// </summary>
        public string ProjectInfoName { get; set; }
        /// <summary>
        /// 工程编号
        /// </summary>
        public int ProjectInfoSortNo { get; set; }
        /// <summary>
        /// 一.工程信息
        /// </summary>
        public byte[] ProjectInfoCellContent { get; set; }
        /// <summary>
        /// These three functions are called when needed for the sub-project name, number and part
        /// name, not passed as fixed strings.
        /// </summary>
        public XFunc<string> GetProjectInfoFbfxName { get; set; }
        public XFunc<string> GetProjectInfoFbfxNumber { get; set; }
        public XFunc<string> GetProjectInfoFbfxBuZiName { get; set; }
        /// <summary>
        /// 相关性能对应的部位映射
        /// </summary>
        public Dictionary<string, string[]> CapacityAndPartes { get; set; }
        /// <summary>
        /// 检验向名称
        /// </summary>
        public string YuanName { get; set; }
        /// <summary>
        /// 检验向内容
        /// </summary>
        public byte[] YuanCellContent { get; set; }
        /// <summary>
        /// 随机数位数
        /// </summary>
        public int RandomDecimalDigits { get; set; }
        /// <summary>
        /// 小于2的随机数位数
        /// </summary>
        public int Less2RandomDecimalDigits { get; set; }
        /// <summary>
        /// 自动填写随机数
        /// </summary>
        public bool AutoFillRandom { get; set; }
        /// <summary>
        /// 检验与记录的对应方式
        /// </summary>
        public string JianCheckRecordFormatContent { get; set; }
        /// <summary>
        /// 编辑或创建检验向表格式之后的表格内容
        /// </summary>
        public byte[] ReturnCellContent { get; set; }
    }
}
