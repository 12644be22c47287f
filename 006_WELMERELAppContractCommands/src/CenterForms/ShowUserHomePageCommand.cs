/*
 * Home page request carrying an after-show XAction and a before-hide XAction, both null unless
 * set.
 */
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 显示用户主页命令
    /// </summary>
    public class ShowUserHomePageCommand : NY.Common.Bus.Command
    {
        public XAction AfterShowPageAction { get; set; }

        public XAction BeforeHidePageAction { get; set; }
    }
}
