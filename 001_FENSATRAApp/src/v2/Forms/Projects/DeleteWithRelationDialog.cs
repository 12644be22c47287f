using System;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 删除确认：选中的节点有关联表格时，可选择同时删除关联表格
    /// </summary>
    public partial class DeleteWithRelationDialog : DialogBase
    {
        public DeleteWithRelationDialog(string message, bool deleteRelationInfo)
        {
            InitializeComponent();

            MessageLabel.Text = message;
            // Only the initial state comes from the caller. DeleteRelatioinInfo reads the checkbox
            // live.
            DeleteRelationCheckBox.Checked = deleteRelationInfo;
        }

        /// <summary>
        /// 是否同时删除关联表格（确定后读取）
        /// </summary>
        public bool DeleteRelatioinInfo
        {
            get { return DeleteRelationCheckBox.Checked; }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // For a dialog shown with ShowDialog, setting DialogResult closes it. The caller then
            // reads DeleteRelatioinInfo.
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
