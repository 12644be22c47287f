using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 加载模板
    /// </summary>
    public class LoadTemplateCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Callback invoked when the templates have finished loading.
        /// </summary>
        public XAction CompletedAction { get; set; }
    }
}
