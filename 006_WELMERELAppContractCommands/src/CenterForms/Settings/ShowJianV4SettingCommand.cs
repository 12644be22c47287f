namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示Jian v4设置命令
    /// </summary>
    public class ShowJianV4SettingCommand : NY.Common.Bus.Command
    {
    }
}
