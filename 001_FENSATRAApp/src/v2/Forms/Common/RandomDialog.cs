using System;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.Cell.Formula;

namespace FENSATRA.App.v2.Forms.Common
{
    /// <summary>
    /// 生成示例数：选择填充范围，小数位数和合格率范围默认取软件设置。
    /// </summary>
    public partial class RandomDialog : DialogBase
    {
        /// <summary>
        /// Values chosen on OK; read Result only after the dialog returns DialogResult.OK,
        /// otherwise it stays null.
        /// </summary>
        public class ResultModel
        {
            public RandomFillingRangeType RandomFillingRange { get; set; }
            public int RandomDecimalDigits { get; set; }
            public int RandomLess2DecimalDigits { get; set; }
            public int RandomPassPercentStart { get; set; }
            public int RandomPassPercentEnd { get; set; }
            public int PassRateDecimalDigits { get; set; }
        }

        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;

        public RandomDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();
            // Digit and pass-rate fields start from the app settings; each stored value must lie
            // within its control's Minimum to Maximum, or the NumericUpDown Value setter throws.
            var setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
            AllRadioButton.Checked = true;
            RandomDecimalDigitsNumericUpDown.Value = setting.RandomDecimalDigits;
            RandomLess2DecimalDigitsNumericUpDown.Value = setting.RandomLess2DecimalDigits;
            PassPercentStartNumericUpDown.Value = setting.RandomPassPercentStart;
            PassPercentEndNumericUpDown.Value = setting.RandomPassPercentEnd;
            PassRateDecimalDigitsNumericUpDown.Value = setting.PassRateDecimalDigits;
        }

        public ResultModel Result { get; private set; }

        protected override bool HandleEnterKey => false;

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Equal bounds are accepted, e.g. 95 to 95; on failure Result is left unset and the
            // dialog stays open.
            if (PassPercentStartNumericUpDown.Value > PassPercentEndNumericUpDown.Value)
            {
                MessageBox.Show(this, "合格率起始值不能大于结束值");
                return;
            }
            // Range priority is Selected, then HasValue, else All; decimal control values are
            // truncated to int.
            Result = new ResultModel()
            {
                RandomFillingRange = SelectedRadioButton.Checked ? RandomFillingRangeType.SelectedCells
                    : HasValueRadioButton.Checked ? RandomFillingRangeType.HasValueCells : RandomFillingRangeType.All,
                RandomDecimalDigits = (int)RandomDecimalDigitsNumericUpDown.Value,
                RandomLess2DecimalDigits = (int)RandomLess2DecimalDigitsNumericUpDown.Value,
                RandomPassPercentStart = (int)PassPercentStartNumericUpDown.Value,
                RandomPassPercentEnd = (int)PassPercentEndNumericUpDown.Value,
                PassRateDecimalDigits = (int)PassRateDecimalDigitsNumericUpDown.Value,
            };
            this.DialogResult = DialogResult.OK;
        }
    }
}
