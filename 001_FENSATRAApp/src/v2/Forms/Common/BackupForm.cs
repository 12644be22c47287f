/*
 * Hosts a small fixed-size toolbar dialog whose cloud, export and import buttons run backup
 * callbacks supplied by the caller. The constructor stores the callbacks before
 * InitializeComponent wires the button clicks. Each click handler passes this form to its
 * callback, so the actual backup work is done by the caller.
 */
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.Properties;
using FENSATRA.App.v2.Utils;
using System;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Common
{
    public partial class BackupForm : DialogBase
    {
        /// <summary>
        /// Caller-supplied actions, each invoked with this form as its argument.
        /// </summary>
        private Action<Form> _localBackupAction;
        private Action<Form> _exportAction;
        private Action<Form> _importAction;
        private Action<Form> _yunBackupAction;

        /// <summary>
        /// 备份数据
        /// </summary>
        /// <param name="localBackupAction">本地库备份(用户备份)</param>
        /// <param name="exportAction">库数据导出备份</param>
        /// <param name="importAction">库数据导入备份</param>
        /// <param name="yunBackupAction">云自动备份</param>
        /// <param name="showLocalBackup">是否显示本地库备份按钮</param>
        public BackupForm(Action<Form> localBackupAction
            , Action<Form> exportAction
            , Action<Form> importAction
            , Action<Form> yunBackupAction
            , bool showLocalBackup
            )
        {
            _localBackupAction = localBackupAction;
            _exportAction = exportAction;
            _importAction = importAction;
            _yunBackupAction = yunBackupAction;
            InitializeComponent();
            // Must come after InitializeComponent, which creates Tool; before that call Tool is
            // null.
            Tool.Paint += ControlEventHanlders.ToolStrip_Paint;
        }

        private void Tool_LocalBackup_Click(object sender, EventArgs e)
        {
            _localBackupAction(this);
        }

        private void Tool_Export_Click(object sender, EventArgs e)
        {
            _exportAction(this);
        }


        private void Tool_Import_Click(object sender, EventArgs e)
        {
            _importAction(this);
        }

        /// <summary>
        /// Like the other handlers, this calls its callback without a null check, so a null
        /// argument throws only when the button is clicked.
        /// </summary>
        private void Tool_Yun_Click(object sender, EventArgs e)
        {
            _yunBackupAction(this);
        }

        protected override bool HandleEnterKey => false;
    }
}
