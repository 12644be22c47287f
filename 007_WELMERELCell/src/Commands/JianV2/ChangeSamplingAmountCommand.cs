/*
 * Carries the control, project name, record format text, whether to build random values and the
 * pass percentage for random results.
 */
using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.JianV2
{
    /// <summary>
    /// 更改抽样数量和检验数量的值
    /// </summary>
    public class ChangeSamplingAmountCommand : Command
    {
        /// <summary>
        /// Unlike ChangeCapacityCommand, the pass percentage arrives as a plain int fixed at
        /// construction. The checkRecordFormat argument is stored in CheckRecordFormatContent.
        /// </summary>
        public ChangeSamplingAmountCommand(AxCell cell,string projectName, bool buildRandom, int randomPassPercent,string checkRecordFormat)
        {
            Cell = cell;
            ProjectName = projectName;
            BuildRandom = buildRandom;
            RandomPassPercent = randomPassPercent;
            CheckRecordFormatContent = checkRecordFormat;
        }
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
        /// <summary>
        /// 生成随机数
        /// </summary>
        public bool BuildRandom { get; set; }
        /// <summary>
        /// 随机生成结果合格百分比
        /// </summary>
        public int RandomPassPercent { get; set; }
    }
}
