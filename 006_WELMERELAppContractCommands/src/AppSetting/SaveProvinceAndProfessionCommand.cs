namespace WELMEREL.AppContract.Commands.AppSetting
{
    /// <summary>
    /// 保存当前省份和专业命令
    /// </summary>
    public class SaveProvinceAndProfessionCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Both ids are non-nullable, so an id that is never set is sent as 0.
        /// </summary>
        public int ProvinceId { get; set; }

        public int ProfessionId { get; set; }
    }
}
