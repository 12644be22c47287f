using System;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 提示是否刷新全部表格；确定时返回 OK，并由 ReBuildRandom 给出是否重新生成随机数
    /// </summary>
    public partial class ProjectRefreshTipsDialog : DialogBase
    {
        public ProjectRefreshTipsDialog(string message, bool reBuildRandom)
        {
            InitializeComponent();

            // The question goes on its own line after the caller's message, so the message needs
            // no trailing newline.
            MessageLabel.Text = message + Environment.NewLine + "是否立即刷新全部表格？";
            ReBuildRandomCheckBox.Checked = reBuildRandom;
        }

        /// <summary>
        /// 刷新时是否重新生成随机数
        /// </summary>
        public bool ReBuildRandom
        {
            get { return ReBuildRandomCheckBox.Checked; }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. The caller reads ReBuildRandom only
            // after OK.
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
