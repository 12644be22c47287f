using System;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 随机数设置：合格值在 起始值~结束值 之间，不合格值在 最小值~最大值 之内、合格范围之外。
    /// 四个值都必须填写；先后顺序由调用者保存时整理。
    /// </summary>
    public partial class JianPageRandomEditDialog : DialogBase
    {
        public JianPageRandomEditDialog(double? startValue, double? endValue, double? minValue, double? maxValue)
        {
            InitializeComponent();
            // A null value leaves its box empty, which forces the user to type a number before OK
            // succeeds.
            StartValueTextBox.Text = startValue?.ToString();
            EndValueTextBox.Text = endValue?.ToString();
            MinValueTextBox.Text = minValue?.ToString();
            MaxValueTextBox.Text = maxValue?.ToString();
        }

        public double StartValue { get; private set; }

        public double EndValue { get; private set; }

        public double MinValue { get; private set; }

        public double MaxValue { get; private set; }

        protected override bool HandleEnterKey => false;

        private void OkButton_Click(object sender, EventArgs e)
        {
            // All four boxes must parse, so OK never returns a partial set; an empty or
            // non-numeric box keeps the dialog open. Their order is not checked here.
            if (!double.TryParse(StartValueTextBox.Text.Trim(), out var startValue)
                || !double.TryParse(EndValueTextBox.Text.Trim(), out var endValue)
                || !double.TryParse(MinValueTextBox.Text.Trim(), out var minValue)
                || !double.TryParse(MaxValueTextBox.Text.Trim(), out var maxValue))
            {
                MessageBox.Show(this, "请填写全部数值");
                return;
            }
            StartValue = startValue;
            EndValue = endValue;
            MinValue = minValue;
            MaxValue = maxValue;
            this.DialogResult = DialogResult.OK;
        }
    }
}
