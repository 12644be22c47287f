/*
 * Each status is a nullable bool, giving three states per button group: true, false, or null when
 * the sender gave no value for that group.
 */
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 设置按钮启用状态命令
    /// </summary>
    public class SetButtonEnableCommand : NY.Common.Bus.Command
    {
        public bool? CellAboutButtonStatus { get; set; }

        public bool? CellEditAboutButtonStatus { get; set; }

        public bool? OpenProjectAboutButtonStatus { get; set; }

        public bool? ProjectCellAboutButtonStatus { get; set; }

        public bool? ProjectJianAboutButtonStatus { get; set; }

        public bool? ProjectStatisticalCellAboutButtonStatus { get; set; }

        public bool? ProjectXiangAboutButtonStatus { get; set; }

        public bool? QuicklyAddButtonStatus { get; set; }

        /// <summary>
        /// XAction for quick add, null unless supplied.
        /// </summary>
        public XAction QuicklyAddAction { get; set; }
    }
}
