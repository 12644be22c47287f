using NY.Cell.Models;
using System.Collections.Generic;

namespace WELMEREL.Cell.JianV3
{
    /// <summary>
    /// Settings for one check item: its type, name and number, the cell positions the values go to,
    /// and how sample, check and random values are set.
    /// </summary>
    public class Project
    {
        /// <summary>
        /// 项目类型
        /// </summary>
        public ProjectType Type { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 项目编号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 抽样数量单元格位置
        /// </summary>
        public CellPosition SamplePosition { get; set; }
        /// <summary>
        /// 最小抽样数量单元格位置
        /// </summary>
        public CellPosition MinCheckAmountPosition { get; set; }
        /// <summary>
        /// 检查数量单元格位置
        /// </summary>
        public CellPosition CheckAmountPosition { get; set; }
        /// <summary>
        /// 检查记录单元格位置
        /// </summary>
        public CellPosition RecordPosition { get; set; }
        /// <summary>
        /// Cell position for the item's result; it has no summary like the positions above it.
        /// </summary>
        public CellPosition ResultPosition { get; set; }
        /// <summary>
        /// 抽样数量设置
        /// </summary>
        public AmountSetting SampleAmountSetting { get; set; }
        /// <summary>
        /// 检查数量设置
        /// </summary>
        public AmountSetting CheckAmountSetting { get; set; }
        /// <summary>
        /// 检验记录随机设置
        /// </summary>
        public RandomSetting RandomSetting { get; set; }
        /// <summary>
        /// 相关技术参数性能
        /// </summary>
        public List<string> RelationCapacityTypeNames { get; set; }
    }
    /// <summary>
    /// 项目类型
    /// </summary>
    public enum ProjectType
    {
        /// <summary>
        /// 主控项目
        /// </summary>
        [System.ComponentModel.Description("主控项目")]
        Primary = 1,
        /// <summary>
        /// 一般项目
        /// </summary>
        [System.ComponentModel.Description("一般项目")]
        Common = 2,
        /// <summary>
        /// 特征项目：检查记录全部合格
        /// </summary>
        Characteristic = 3,
        // 窗体使用的名称
        Main = Primary,
        Quality = Common,
        PrimaryControl = Primary,
        CommonCheck = Common
    }
    /// <summary>
    /// 数量类型
    /// </summary>
    public enum AmountSettingType
    {
        /// <summary>
        /// 全部
        /// </summary>
        Full = 0,
        /// <summary>
        /// 倍数
        /// </summary>
        Multiple = 1,
        /// <summary>
        /// 具体值
        /// </summary>
        Amount = 2,
        // 处理者使用的名称
        Fixed = Full,
        Count = Amount,
        Custom = Amount,
        // 窗体使用的名称
        AmountAllCheck = Full,
        AmountAmount = Amount,
        AmountMutiple = Multiple
    }
}
