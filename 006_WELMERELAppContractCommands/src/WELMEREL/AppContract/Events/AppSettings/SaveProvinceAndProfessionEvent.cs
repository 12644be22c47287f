namespace WELMEREL.AppContract.Events.AppSettings
{
    /// <summary>
    /// 当前省份和专业已保存
    /// </summary>
    public class SaveProvinceAndProfessionEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Both ids are the values that were just saved.
        /// </summary>
        public int ProvinceId { get; set; }

        public int ProfessionId { get; set; }
    }
}
