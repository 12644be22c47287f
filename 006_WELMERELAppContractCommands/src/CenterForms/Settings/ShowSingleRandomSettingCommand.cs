namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示单个随机设置命令
    /// </summary>
    public class ShowSingleRandomSettingCommand : NY.Common.Bus.Command
    {
    }
}
