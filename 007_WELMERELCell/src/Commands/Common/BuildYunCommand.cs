using System;

using NY.Common.Bus;
using NY.Common.Delegates;

using AxCELL50Lib;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 生成表格命令
    /// </summary>
    public class BuildYunCommand : Command
    {
        /// <summary>
        /// C文档
        /// </summary>
        public AxCell Cell { get; set; }

        /// <summary>
        /// 工程信息表名
        /// </summary>
        public string ProjectInfoName { get; set; }

        /// <summary>
        /// 工程信息表序号
        /// </summary>
        public int ProjectInfoSortNo { get; set; }

        /// <summary>
        /// 工程信息表内容
        /// </summary>
        public byte[] ProjectInfoCellContent { get; set; }

        /// <summary>
        /// 获取工程信息里的分部分项名称
        /// </summary>
        public System.Func<string> GetProjectInfoFbfxName { get; set; }

        /// <summary>
        /// 获取工程信息里的分部分项编号
        /// </summary>
        public System.Func<string> GetProjectInfoFbfxNumber { get; set; }

        /// <summary>
        /// 获取工程信息里的分部分项部（子）位
        /// </summary>
        public System.Func<string> GetProjectInfoFbfxBuZiName { get; set; }

        /// <summary>
        /// 分工区表格名
        /// </summary>
        public string[] Partes { get; set; }

        /// <summary>
        /// 源表名
        /// </summary>
        public string YuanName { get; set; }

        /// <summary>
        /// 源表内容
        /// </summary>
        public byte[] YuanCellContent { get; set; }

        /// <summary>
        /// 设置样式里的[随机数最小小数点后几位]
        /// </summary>
        public int RandomDecimalDigits { get; set; }

        /// <summary>
        /// 设置样式里的[小于2的随机数最小小数点后几位]
        /// </summary>
        public int Less2RandomDecimalDigits { get; set; }

        /// <summary>
        /// 是否自动补全随机数
        /// </summary>
        public bool AutoFillRandom { get; set; }

        /// <summary>
        /// 检查记录表格式
        /// </summary>
        public string JianCheckRecordFormatContent { get; set; }

        /// <summary>
        /// 返回的表内容【暂时未使用】
        /// </summary>
        public byte[] ReturnCellContent { get; set; }
    }
}
