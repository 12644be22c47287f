namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 显示工程设置
    /// </summary>
    public class ShowProjectSettingFormCommand : NY.Common.Bus.Command
    {
    }
}
