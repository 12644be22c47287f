using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 升级模板
    /// </summary>
    public class UpgradeCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Callback invoked when the template upgrade completes.
        /// </summary>
        public XAction CompletedAction { get; set; }
    }
}
