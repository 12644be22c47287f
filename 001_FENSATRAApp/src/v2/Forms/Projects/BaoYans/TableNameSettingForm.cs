using System;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects.BaoYans
{
    /// <summary>
    /// 报验单表格名称设置：自动填写为“分部分项名称+后缀”（后缀可改），或手动填写；确定后结果在 Result
    /// </summary>
    public partial class TableNameSettingForm : DialogBase
    {
        public class ResultModel
        {
            public bool AutoFill { get; set; }
            public string AutoFillSubFixx { get; set; }
            public string Text { get; set; }
        }

        private string _prefix;

        public TableNameSettingForm(string fbfxName, bool autoFill, string autoFillSubfix, string text)
            : this("表格名称设置", fbfxName, autoFill, autoFillSubfix, text)
        {
        }

        /// <summary>
        /// prefix 为自动填写时后缀前面的固定部分
        /// </summary>
        protected TableNameSettingForm(string title, string prefix, bool autoFill, string autoFillSubfix, string text)
        {
            InitializeComponent();

            this.Text = title;
            _prefix = prefix;
            PrefixLabel.Text = prefix;
            SubfixTextBox.Text = autoFillSubfix;
            ContentTextBox.Text = text;
            AutoFillRadioButton.Checked = autoFill;
            ManualRadioButton.Checked = !autoFill;
            // Setting Checked to an unchanged value raises no CheckedChanged, so the Enabled state
            // is applied directly here.
            RadioButton_CheckedChanged(null, EventArgs.Empty);
        }

        public ResultModel Result { get; private set; }

        /// <summary>
        /// Both radio buttons share this handler. It runs for the one being unchecked as well as
        /// the one being checked.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SubfixTextBox.Enabled = AutoFillRadioButton.Checked;
            ContentTextBox.Enabled = ManualRadioButton.Checked;
        }

        /// <summary>
        /// 回车同确定
        /// </summary>
        protected override void EnterHandler()
        {
            // Enter goes through the same path, so Result is always filled before DialogResult is
            // set.
            OKButton_Click(this, EventArgs.Empty);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The suffix is returned even in manual mode, so it survives switching back to auto
            // fill later.
            Result = new ResultModel
            {
                AutoFill = AutoFillRadioButton.Checked,
                AutoFillSubFixx = SubfixTextBox.Text,
                // 自动填写时给出将要填入的文本
                Text = AutoFillRadioButton.Checked ? $"{_prefix}{SubfixTextBox.Text}" : ContentTextBox.Text,
            };
            // Cancel leaves Result null, so callers must check DialogResult first.
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
