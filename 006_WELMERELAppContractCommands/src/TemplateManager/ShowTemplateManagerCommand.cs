namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 显示模板管理
    /// </summary>
    public class ShowTemplateManagerCommand : NY.Common.Bus.Command
    {
    }
}
