using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.UserSession;
using System;

namespace FENSATRA.App.v2.Forms.Common
{
    /// <summary>
    /// 关于：产品名称、版本和登录账号
    /// </summary>
    public partial class AboutDialog : DialogBase
    {
        private readonly ICommandSender _commandSender;

        public AboutDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            InitializeComponent();

            ProductLabel.Text = AssemblyInfos.AssemblyProduct;
            VersionLabel.Text = $"版本：{AssemblyInfos.AssemblyVersion}";
            // The login name is read once, at construction, and is not refreshed while the dialog
            // is open.
            var userInfo = _commandSender.SendAndGetResult<GetLoginUserInfo2Command.UserInfo, GetLoginUserInfo2Command>(new GetLoginUserInfo2Command(), m => m.ReturnUserInfo);
            // If the command returns null, the account label stays blank instead of throwing.
            LoginNameLabel.Text = $"登录账号：{userInfo?.LoginName}";
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
