// Stand-in for NY.Common.WinForm.Dialogs.DateSelectDialog (in-house framework): written from its callers.
using System.Windows.Forms;

namespace NY.Common.WinForm.Dialogs
{
    /// <summary>
    /// 日期选择：确定返回“yyyy年MM月dd日”，“空白”返回 null（结果均为 OK）
    /// </summary>
    public class DateSelectDialog : Form
    {
        public DateSelectDialog()
        {
            this.Text = "选择日期";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            var okButton = new Button { Text = "确定", AutoSize = true };
            var blankButton = new Button { Text = "空白", AutoSize = true };
            var cancelButton = new Button { Text = "取消", AutoSize = true, DialogResult = DialogResult.Cancel };
            okButton.Click += (s, e) =>
            {
                ReturnDateString = calendar.SelectionStart.ToString("yyyy年MM月dd日");
                this.DialogResult = DialogResult.OK;
            };
            calendar.DateSelected += (s, e) => okButton.PerformClick();
            blankButton.Click += (s, e) =>
            {
                ReturnDateString = null;
                this.DialogResult = DialogResult.OK;
            };
            var buttonPanel = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right, WrapContents = false };
            buttonPanel.Controls.AddRange(new Control[] { okButton, blankButton, cancelButton });
            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1 };
            layout.Controls.Add(calendar);
            layout.Controls.Add(buttonPanel);
            this.Controls.Add(layout);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
        }

        public string ReturnDateString { get; private set; }
    }
}
