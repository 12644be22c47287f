namespace FENSATRA.App.v2.Forms.Projects.BaoYans
{
    /// <summary>
    /// 报验单工作名称设置：自动填写为“部位+分部分项名称+后缀”，或手动填写
    /// </summary>
    public class WorkNameWithPartSettingForm : TableNameSettingForm
    {
        /// <summary>
        /// Part and 分部分项 name are joined with no separator before the suffix.
        /// </summary>
        public WorkNameWithPartSettingForm(string partName, string fbfxName, bool autoFill, string autoFillSubfix, string text)
            : base("工作名称设置", $"{partName}{fbfxName}", autoFill, autoFillSubfix, text)
        {
        }
    }
}
