using System;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 获取省份的 VIP 到期时间；没有时 ReturnResult 为 null（试用）
    /// </summary>
    public class GetVipExpireDateTimeCommand : NY.Common.Bus.Command
    {
        public GetVipExpireDateTimeCommand(int provinceId)
        {
            this.ProvinceId = provinceId;
        }

        public class ResultModel
        {
            /// <summary>
            /// VIP 到期时间；null 表示不过期
            /// </summary>
            public DateTime? VipExiredDateTime { get; set; }
        }

        public int ProvinceId { get; set; }

        public ResultModel ReturnResult { get; set; }
    }
}
