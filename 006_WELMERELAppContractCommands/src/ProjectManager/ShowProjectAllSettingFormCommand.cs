namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 显示工程全部设置
    /// </summary>
    public class ShowProjectAllSettingFormCommand : NY.Common.Bus.Command
    {
    }
}
