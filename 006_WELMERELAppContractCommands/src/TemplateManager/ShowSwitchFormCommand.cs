using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 显示切换省份专业窗口
    /// </summary>
    public class ShowSwitchFormCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Callback run when the province and profession switch window completes.
        /// </summary>
        public XAction CompletedAction { get; set; }
    }
}
