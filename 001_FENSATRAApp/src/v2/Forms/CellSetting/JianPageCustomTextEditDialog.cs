using System;
using System.Linq;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 自定义文本：合格、不合格时可选用的检查记录文本，每行一条；空行不计。
    /// </summary>
    public partial class JianPageCustomTextEditDialog : DialogBase
    {
        public JianPageCustomTextEditDialog(string[] passTexts, string[] noPassTexts)
        {
            InitializeComponent();
            // Null shows an empty box.
            PassTextBox.Lines = passTexts ?? new string[] { };
            NoPassTextBox.Lines = noPassTexts ?? new string[] { };
        }

        /// <summary>
        /// Stays null unless OK is clicked.
        /// </summary>
        public string[] PassTexts { get; private set; }

        public string[] NoPassTexts { get; private set; }

        // 回车用于换行
        protected override bool HandleEnterKey => false;

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Each line is trimmed and blank lines are dropped. For example, " 合格 ", "", "OK"
            // gives ["合格", "OK"].
            PassTexts = PassTextBox.Lines.Select(m => m.Trim()).Where(m => m.Length > 0).ToArray();
            NoPassTexts = NoPassTextBox.Lines.Select(m => m.Trim()).Where(m => m.Length > 0).ToArray();
            this.DialogResult = DialogResult.OK;
        }
    }
}
