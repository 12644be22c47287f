namespace WELMEREL.AppContract.Commands.CenterForms.Settings
{
    /// <summary>
    /// 显示成组随机设置命令
    /// </summary>
    public class ShowMultipleRandomSettingCommand : NY.Common.Bus.Command
    {
    }
}
