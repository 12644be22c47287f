namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取标识在某省份的别名；没有别名时 ReturnAliasName 为 null
    /// </summary>
    public class GetAliasNameCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The alias is looked up by tag and province together.
        /// </summary>
        public string TagId { get; set; }

        public int ProvinceId { get; set; }

        public string ReturnAliasName { get; set; }
    }
}
