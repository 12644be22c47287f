namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 获取当前的省份和专业
    /// </summary>
    public class GetCurrentProvinceCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The handler sets this together with ReturnProfessionId as the current pair.
        /// </summary>
        public int ReturnProvinceId { get; set; }

        public int ReturnProfessionId { get; set; }
    }
}
