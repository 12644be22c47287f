using System;
using System.Linq;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using FENSATRA.App.v2.Utils;
using FENSATRA.SecurityCode;
using WELMEREL.AppContract.Commands.AccessTokens;
using WELMEREL.AppContract.Commands.AppData;
using WELMEREL.AppContract.Commands.DratebexApi.Port;
using WELMEREL.AppContract.Commands.UserSession.Authentications;
using WELMEREL.AppContract.Commands.UserSession.UserStates;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 登录：账号密码经服务器验证，成功后保存访问令牌、登录身份和用户状态，记住账号
    /// </summary>
    public partial class LoginForm : Form
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        public LoginForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<LoginForm>();

            InitializeComponent();
        }

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            // 最近登录的账号在前
            var users = _commandSender.SendAndGetResult(new GetLoginUserDataCommand(), m => m.ReturnNearestLoginUserAndPasswordCodes);
            // A null or empty list compares false here, leaving the box empty.
            if (users?.Count > 0)
            {
                // Enumerable.Reverse yields a reversed sequence without changing the returned
                // list; the last entry becomes index 0, is preselected, and focus moves to the
                // password box.
                foreach (var user in Enumerable.Reverse(users))
                {
                    LoginNameComboBox.Items.Add(user.Item1);
                }
                LoginNameComboBox.SelectedIndex = 0;
                PasswordTextBox.Focus();
            }
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            // Only the account is trimmed; the password is sent exactly as typed, spaces included.
            var loginName = LoginNameComboBox.Text.Trim();
            var password = PasswordTextBox.Text;
            if (string.IsNullOrEmpty(loginName))
            {
                MessageBox.Show(this, "请输入账号！");
                LoginNameComboBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(password))
            {
                MessageBox.Show(this, "请输入密码！");
                PasswordTextBox.Focus();
                return;
            }

            LoginCommand.ResultModel result;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Machine identifiers and version strings are sent along with the credentials.
                result = _commandSender.SendAndGetResult(new LoginCommand
                {
                    LoginName = loginName,
                    Password = password,
                    CpuNumber = CommonUtils.CpuNumber,
                    Os = CommonUtils.OsCode,
                    DiskNumber = CommonUtils.DiskVolumeSerialNumber,
                    SoftVersion = CommonUtils.SoftwareVersion,
                    NETVersion = CommonUtils.NETVersion
                }, m => m.ReturnResult);
            }
            catch (BizException ex)
            {
                // 账号或密码错误等，服务器给出原因
                MessageBox.Show(this, ex.Message, "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            catch (Exception ex)
            {
                // Any non-business error is logged and shown as a connection failure.
                _log.Error(ex);
                MessageBox.Show(this, string.Format("无法连接服务器，请检查网络后重试：{0}", ex.Message), "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                // Runs on every path, including the returns in both catch blocks, so the wait
                // cursor is always restored.
                Cursor = Cursors.Default;
            }
            // A reply without a token counts as failure; nothing is stored or saved.
            if (result == null || string.IsNullOrEmpty(result.TokenKey))
            {
                MessageBox.Show(this, "服务器未返回登录信息，请稍后重试！", "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // These steps run only after a non-empty token is received.
            _commandSender.Send(new StoreAccessTokenCommand { TokenKey = result.TokenKey, SignKey = result.SignKey });
            _commandSender.Send(new NetAuthenticationCommand { LoginName = loginName, UserName = result.UserName });
            // 各省份的VIP期限等以服务器返回的状态为准
            _commandSender.Send(new UpdateUserStateCommand { UserStates = result.UserStates });
            // 只记住账号，不保存密码
            _commandSender.Send(new SaveLoginUserDataCommand { UserName = loginName });

            // Setting DialogResult closes the modal form; the caller sees OK only after a
            // successful login.
            DialogResult = DialogResult.OK;
        }

        private void DogLoginButton_Click(object sender, EventArgs e)
        {
            if (!DogCore.Dog1Exists() && !DogCore.Dog2Exists())
            {
                MessageBox.Show(this, "未检测到加密狗，请插入加密狗，或使用账号登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // 加密狗的编号无法读取
            MessageBox.Show(this, "读取加密狗失败，请使用账号登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
