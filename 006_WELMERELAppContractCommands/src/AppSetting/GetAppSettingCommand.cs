namespace WELMEREL.AppContract.Commands.AppSetting
{
    /// <summary>
    /// 获取软件设置命令；处理者填写 ReturnSetting
    /// </summary>
    public class GetAppSettingCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 软件设置
        /// </summary>
        public class Setting
        {
            /// <summary>
            /// The nullable ids are null when nothing is chosen. The plain bool and int fields
            /// below default to false and 0 when left unset.
            /// </summary>
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            /// <summary>
            /// 单色打印
            /// </summary>
            public bool SigleColorPrint { get; set; }
            /// <summary>
            /// 居中打印
            /// </summary>
            public bool CenterPrint { get; set; }
            public bool ClearBackFile { get; set; }
            public int BackFileKeepDays { get; set; }
            public bool ClearProjectTrash { get; set; }
            public int ProjectTrashKeepDays { get; set; }
            public bool ShowQuickNav { get; set; }
            public bool ExitNotPrompt { get; set; }
            public bool AutoFillTableNumber { get; set; }
            public bool AutoFillCurrentDataTime { get; set; }
            public bool AutoFillRandom { get; set; }
            public string JianCheckRecordFormat { get; set; }
            public string TableFont { get; set; }
            public string UserFont { get; set; }
            public int RandomDecimalDigits { get; set; }
            public int RandomLess2DecimalDigits { get; set; }
            public int RandomPassPercentStart { get; set; }
            public int RandomPassPercentEnd { get; set; }
            public int PassRateDecimalDigits { get; set; }
            /// <summary>
            /// 默认原始记录表
            /// </summary>
            public string OriginalRecordTable { get; set; }
        }

        /// <summary>
        /// 返回设置；没有处理者时为 null
        /// </summary>
        public Setting ReturnSetting { get; set; }
    }
}
