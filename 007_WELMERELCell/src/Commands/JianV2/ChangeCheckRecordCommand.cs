using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.JianV2
{
    /// <summary>
    /// 变更检验记录的值
    /// </summary>
    public class ChangeCheckRecordCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// 检测记录格式的内容
        /// </summary>
        public string CheckRecordFormatContent { get; set; }
    }
}
