namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取标识全名（按省份别名，自根到叶以“→”连接）
    /// </summary>
    public class GetTagFullNameCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Declaring this constructor removes the parameterless one, so every sender must pass both
        /// keys.
        /// </summary>
        public GetTagFullNameCommand(string tagId, int provinceId)
        {
            this.TagId = tagId;
            this.ProvinceId = provinceId;
        }

        public string TagId { get; set; }

        public int ProvinceId { get; set; }

        public string ReturnFullName { get; set; }
    }
}
