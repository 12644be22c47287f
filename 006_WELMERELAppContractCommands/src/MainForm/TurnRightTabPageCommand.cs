/*
 * Requests a right-side tab named by TabPageType; the only constructor requires one, and the enum
 * numbers its members by position, from Template = 0 to myInfos = 10.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 转向右侧选项卡页命令
    /// </summary>
    public class TurnRightTabPageCommand : NY.Common.Bus.Command
    {
        public enum TabPageType
        {
            Template,
            CellVar,
            SystemTemplate,
            UserTemplate,
            Analysis,
            CellProperty,
            Example,
            TreeView,
            Variable,
            mbInfos,
            myInfos,
        }

        public TurnRightTabPageCommand(TabPageType tabPage)
        {
            this.TabPage = tabPage;
        }

        public TabPageType TabPage { get; set; }
    }
}
