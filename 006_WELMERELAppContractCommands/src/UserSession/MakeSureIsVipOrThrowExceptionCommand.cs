namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 确认在省份上是 VIP，否则抛出 NotVipPermissionException
    /// </summary>
    public class MakeSureIsVipOrThrowExceptionCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Province to check; the command throws NotVipPermissionException when the user is not VIP
        /// there.
        /// </summary>
        public MakeSureIsVipOrThrowExceptionCommand(int provinceId)
        {
            this.ProvinceId = provinceId;
        }

        public int ProvinceId { get; set; }
    }
}
