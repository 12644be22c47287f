namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示合格率设置命令
    /// </summary>
    public class ShowHglSettingCommand : NY.Common.Bus.Command
    {
    }
}
