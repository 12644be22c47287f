using System;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Common
{
    /// <summary>
    /// 检查记录格式：文字中的 {总数}、{合格数}、{不合格数}、{合格率} 在填写检查记录时换成实际数值。
    /// </summary>
    public partial class JianCheckRecordFormatSetForm : DialogBase
    {
        public JianCheckRecordFormatSetForm(string formatContent)
        {
            InitializeComponent();
            FormatTextBox.Text = formatContent;
        }

        public string FormatContent { get; private set; }

        protected override bool HandleEnterKey => false;

        // 格式符插入到光标处（替换选中的文字）
        private void FormatLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormatTextBox.SelectedText = ((LinkLabel)sender).Text;
            // Focus returns to the box so the user can keep typing after the inserted placeholder.
            FormatTextBox.Focus();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only text is rejected, yet accepted text is stored untrimmed, so leading
            // spaces and line breaks are kept.
            if (FormatTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "请输入检查记录格式");
                return;
            }
            FormatContent = FormatTextBox.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
