using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取可以看到的省份（VIP 未过期的省份；没有时为全部省份）
    /// </summary>
    public class GetCanSeeProvincesCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Falls back to every province when no VIP province is still valid.
        /// </summary>
        public List<int> ReturnProvinceIdList { get; set; }
    }
}
