namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示Jian设置命令
    /// </summary>
    public class ShowJianSettingCommand : NY.Common.Bus.Command
    {
    }
}
