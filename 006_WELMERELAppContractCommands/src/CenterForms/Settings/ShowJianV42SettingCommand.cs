namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示Jian v4.2设置命令
    /// </summary>
    public class ShowJianV42SettingCommand : NY.Common.Bus.Command
    {
    }
}
