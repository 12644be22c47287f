using System;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.TemplateManager;

namespace FENSATRA.App.v2.Forms.Guide
{
    /// <summary>
    /// 新手引导：按步骤打开对应的功能
    /// </summary>
    public partial class NavForm : Form
    {
        private readonly ICommandSender _commandSender;

        /// <summary>
        /// Both callbacks may be null; they are invoked with ?. and skipped when absent.
        /// </summary>
        private readonly XAction _showAction;
        private readonly XAction _closeAction;

        /// <summary>
        /// showAction 在窗体显示后调用，closeAction 在窗体关闭后调用
        /// </summary>
        public NavForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, XAction showAction, XAction closeAction)
        {
            _commandSender = commandSender;
            _showAction = showAction;
            _closeAction = closeAction;
            InitializeComponent();
        }

        private void NavForm_Shown(object sender, EventArgs e)
        {
            // Shown fires only on the form's first display, so showAction runs once per instance.
            _showAction?.Invoke();
        }

        private void NavForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after closing for any reason, including the title-bar close button.
            _closeAction?.Invoke();
        }

        private void Step1LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _commandSender.Send(new ShowSwitchFormCommand());
        }

        private void Step2LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _commandSender.Send(new ShowCreateProjectFormCommand());
        }

        private void Step3LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The project manager opened from the guide allows deleting projects.
            _commandSender.Send(new ShowProjectManagerCommand { DeleteEnabled = true });
        }

        /// <summary>
        /// Step 4 is a plain label with no action, so the handlers go from step 3 to step 5.
        /// </summary>
        private void Step5LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _commandSender.Send(new ShowBackupCommand());
        }

        private void HelpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _commandSender.Send(new ShowChmCommand());
        }
    }
}
