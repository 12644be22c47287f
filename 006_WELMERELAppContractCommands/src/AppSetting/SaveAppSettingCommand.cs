/*
 * Carries print, cleanup, auto-fill, random-value and font settings together as one bus command,
 * with every field either nullable or a string.
 */
namespace WELMEREL.AppContract.Commands.AppSetting
{
    /// <summary>
    /// 保存软件设置命令；只保存有值（非 null）的项
    /// </summary>
    public class SaveAppSettingCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// A nullable value type lets an unset setting stay null, which is distinct from an
        /// explicit false or zero.
        /// </summary>
        public bool? SigleColorPrint { get; set; }
        public bool? CenterPrint { get; set; }
        public bool? ClearBackFile { get; set; }
        public int? BackFileKeepDays { get; set; }
        public bool? ClearProjectTrash { get; set; }
        public int? ProjectTrashKeepDays { get; set; }
        public bool? ShowQuickNav { get; set; }
        public bool? ExitNotPrompt { get; set; }
        public bool? AutoFillTableNumber { get; set; }
        public bool? AutoFillCurrentDataTime { get; set; }
        public bool? AutoFillRandom { get; set; }
        /// <summary>
        /// Strings can already be null, so the text settings need no nullable marker.
        /// </summary>
        public string JianCheckRecordFormat { get; set; }
        public string TableFont { get; set; }
        public string UserFont { get; set; }
        public int? RandomDecimalDigits { get; set; }
        public int? RandomLess2DecimalDigits { get; set; }
        public int? RandomPassPercentStart { get; set; }
        public int? RandomPassPercentEnd { get; set; }
        public int? PassRateDecimalDigits { get; set; }
        /// <summary>
        /// 默认原始记录表
        /// </summary>
        public string OriginalRecordTable { get; set; }
    }
}
