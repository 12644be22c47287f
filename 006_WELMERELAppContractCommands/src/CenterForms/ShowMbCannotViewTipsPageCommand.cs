/*
 * Show-page request with two optional XAction hooks, one run after the page shows and one before
 * it hides.
 */
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 显示模板不可查看提示页
    /// </summary>
    public class ShowMbCannotViewTipsPageCommand : NY.Common.Bus.Command
    {
        public XAction AfterShowPageAction { get; set; }

        public XAction BeforeHidePageAction { get; set; }
    }
}
