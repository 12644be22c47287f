namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 检查模板是否需要升级
    /// </summary>
    public class CheckNeedUpgradeCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The handler sets this to true when the templates need upgrading.
        /// </summary>
        public bool ReturnNeedStatus { get; set; }
    }
}
