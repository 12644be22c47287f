using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 检验批 v4.2 设置：与 v4 使用同一模型（JianV4Model）和同一窗体，只是标题不同。
    /// </summary>
    public class JianV42SettingForm : JianV4SettingForm
    {
        public JianV42SettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell, XAction showCallback, XAction closeCallback)
            : base(commandSender, eventPublisher, logFactory, cell, showCallback, closeCallback)
        {
            // The base constructor runs first, so this suffix is added to the title it already
            // set.
            this.Text = this.Text + "（v4.2）";
        }
    }
}
