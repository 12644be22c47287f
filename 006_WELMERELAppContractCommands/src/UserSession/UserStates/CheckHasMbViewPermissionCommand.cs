namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 是否有省份的模板查看权限
    /// </summary>
    public class CheckHasMbViewPermissionCommand : NY.Common.Bus.Command
    {
        public CheckHasMbViewPermissionCommand(int provinceId)
        {
            this.ProvinceId = provinceId;
        }

        public int ProvinceId { get; set; }

        /// <summary>
        /// True when the user may view templates of ProvinceId; the handler sets it.
        /// </summary>
        public bool ReturnHasPermission { get; set; }
    }
}
