namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 显示表格的在线信息
    /// </summary>
    public class ShowTableInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Uri of the template table whose online information is shown.
        /// </summary>
        public string InfoUri { get; set; }
    }
}
