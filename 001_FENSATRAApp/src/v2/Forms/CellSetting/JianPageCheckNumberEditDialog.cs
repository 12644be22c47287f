using System;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 数量设置：全部检查、固定数量或按倍数（可带最小数量）。确定后只有所选方式的值不为空，
    /// 选“不设置”时全部为空。
    /// </summary>
    public partial class JianPageCheckNumberEditDialog : DialogBase
    {
        public JianPageCheckNumberEditDialog(bool? isCheckFull, double? checkMultiple, double? minCheckNumber, double? checkNumber)
        {
            InitializeComponent();
            // 与调用者保存时的先后一致：全部、数量、倍数
            if (isCheckFull == true)
            {
                FullRadioButton.Checked = true;
            }
            else if (checkNumber != null)
            {
                NumberRadioButton.Checked = true;
            }
            else if (checkMultiple != null)
            {
                MultipleRadioButton.Checked = true;
            }
            else
            {
                NoneRadioButton.Checked = true;
            }
            // All three boxes are filled whatever the mode, so switching modes shows the stored
            // values.
            NumberTextBox.Text = checkNumber?.ToString();
            MultipleTextBox.Text = checkMultiple?.ToString();
            MinNumberTextBox.Text = minCheckNumber?.ToString();
        }

        public bool? IsCheckFull { get; private set; }

        public double? CheckNumber { get; private set; }

        public double? CheckMultiple { get; private set; }

        public double? MinCheckNumber { get; private set; }

        protected override bool HandleEnterKey => false;

        private void OkButton_Click(object sender, EventArgs e)
        {
            // minNumber starts at 0 only for definite assignment. It is read only when the minimum
            // box is not empty.
            double number, multiple, minNumber = 0;
            // Validation runs before any property is set, so an invalid entry leaves the results
            // unchanged and the dialog open.
            if (NumberRadioButton.Checked && (!double.TryParse(NumberTextBox.Text.Trim(), out number) || number <= 0))
            {
                MessageBox.Show(this, "请输入大于0的数量");
                return;
            }
            if (MultipleRadioButton.Checked)
            {
                if (!double.TryParse(MultipleTextBox.Text.Trim(), out multiple) || multiple <= 0)
                {
                    MessageBox.Show(this, "请输入大于0的倍数");
                    return;
                }
                // The minimum is optional, and an empty box gives null.
                if (MinNumberTextBox.Text.Trim().Length > 0 && !double.TryParse(MinNumberTextBox.Text.Trim(), out minNumber))
                {
                    MessageBox.Show(this, "最小数量必须是数字");
                    return;
                }
            }
            IsCheckFull = FullRadioButton.Checked ? true : (bool?)null;
            // Parse cannot fail here because the checked mode's text was validated above.
            CheckNumber = NumberRadioButton.Checked ? double.Parse(NumberTextBox.Text.Trim()) : (double?)null;
            CheckMultiple = MultipleRadioButton.Checked ? double.Parse(MultipleTextBox.Text.Trim()) : (double?)null;
            MinCheckNumber = MultipleRadioButton.Checked && MinNumberTextBox.Text.Trim().Length > 0 ? minNumber : (double?)null;
            // OkButton has no DialogResult of its own, so the dialog closes only here, after
            // validation passes.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// This also fires when the constructor sets the starting mode, so the boxes' enabled state
        /// matches it from the start.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            NumberTextBox.Enabled = NumberRadioButton.Checked;
            MultipleTextBox.Enabled = MultipleRadioButton.Checked;
            MinNumberTextBox.Enabled = MultipleRadioButton.Checked;
        }
    }
}
