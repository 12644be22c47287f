// Stand-in for NY.Common.WinForm.Dialogs.EditTextDialog (in-house framework): written from its callers.
using System.Drawing;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace NY.Common.WinForm.Dialogs
{
    /// <summary>
    /// 单行文本输入框：确定时先调用校验函数，返回 false 则对话框保持打开
    /// </summary>
    public class EditTextDialog : Form
    {
        private readonly TextBox _textBox;
        private readonly XFunc<bool, string> _validator;

        public EditTextDialog(string title, string label) : this(title, label, null, null)
        {
        }

        public EditTextDialog(string title, string label, string defaultValue) : this(title, label, defaultValue, null)
        {
        }

        public EditTextDialog(string title, string label, string defaultValue, XFunc<bool, string> validator)
        {
            _validator = validator;
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 110);

            var labelControl = new Label { AutoSize = true, Location = new Point(12, 15), Text = label };
            _textBox = new TextBox { Location = new Point(12, 38), Size = new Size(336, 21), Text = defaultValue };
            var okButton = new Button { Location = new Point(192, 74), Size = new Size(75, 25), Text = "确定" };
            var cancelButton = new Button { Location = new Point(273, 74), Size = new Size(75, 25), Text = "取消", DialogResult = DialogResult.Cancel };
            okButton.Click += (s, e) =>
            {
                if (_validator == null || _validator(_textBox.Text))
                {
                    this.DialogResult = DialogResult.OK;
                }
            };
            this.Controls.AddRange(new Control[] { labelControl, _textBox, okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Shown += (s, e) => _textBox.SelectAll();
        }

        public string Content
        {
            get { return _textBox.Text; }
        }
    }
}
