namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示Jian v3设置命令
    /// </summary>
    public class ShowJianV3SettingCommand : NY.Common.Bus.Command
    {
    }
}
