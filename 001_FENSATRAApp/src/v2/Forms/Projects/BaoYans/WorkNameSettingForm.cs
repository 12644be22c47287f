namespace FENSATRA.App.v2.Forms.Projects.BaoYans
{
    /// <summary>
    /// 报验单工作名称设置（无部位）：自动填写为“分部分项名称+后缀”，或手动填写
    /// </summary>
    public class WorkNameSettingForm : TableNameSettingForm
    {
        /// <summary>
        /// The prefix is the 分部分项 name alone, and the suffix is appended directly.
        /// </summary>
        public WorkNameSettingForm(string fbfxName, bool autoFill, string autoFillSubfix, string text)
            : base("工作名称设置", fbfxName, autoFill, autoFillSubfix, text)
        {
        }
    }
}
