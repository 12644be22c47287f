namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 设置锁定或解锁命令
    /// </summary>
    public class SetLockOrUnlockCommand : NY.Common.Bus.Command
    {
    }
}
