using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 汇总全部
    /// </summary>
    public class CollectionAllCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Runs when collection finishes, because the command has no result property.
        /// </summary>
        public XAction FinishAction { get; set; }
    }
}
