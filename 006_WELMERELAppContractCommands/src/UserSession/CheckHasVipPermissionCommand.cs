/*
 * Bus command that passes a province id in and reads back ReturnHasPermission as the outcome of
 * the VIP check.
 */
namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 自动判断是否登录，如果登录则判断用户是否有 vip权限，如果未登录则会打开登录对话框。最后返回用户有没有对应的权限
    /// </summary>
    public class CheckHasVipPermissionCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// This is the only constructor, so every instance must be given a province id and there is
        /// no parameterless form.
        /// </summary>
        public CheckHasVipPermissionCommand(int provinceId)
        {
            this.ProvinceId = provinceId;
        }

        /// <summary>
        /// It can still be changed after construction.
        /// </summary>
        public int ProvinceId { get; set; }

        public bool ReturnHasPermission { get; set; }
    }
}
