namespace FENSATRA.App.v2.Forms.Projects.BaoYans
{
    /// <summary>
    /// 报验单工作名称设置（无分部分项名称）：自动填写为“部位+后缀”，或手动填写
    /// </summary>
    public class WorkNameWithPartWithoutTableNameSettingForm : TableNameSettingForm
    {
        /// <summary>
        /// The prefix is the part name alone, with no 分部分项 name.
        /// </summary>
        public WorkNameWithPartWithoutTableNameSettingForm(string partName, bool autoFill, string autoFillSubfix, string text)
            : base("工作名称设置", partName, autoFill, autoFillSubfix, text)
        {
        }
    }
}
