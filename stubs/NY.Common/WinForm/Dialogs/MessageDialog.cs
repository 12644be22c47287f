// Stand-in for NY.Common.WinForm.Dialogs.MessageDialog (in-house framework): written from its callers.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NY.Common.WinForm.Dialogs
{
    /// <summary>
    /// 消息对话框：每个 ButtonItem 一个按钮，返回所点按钮的 Code；直接关闭窗口返回 null
    /// </summary>
    public class MessageDialog : Form
    {
        public class ButtonItem
        {
            public string Code { get; set; }
            public string Text { get; set; }
            /// <summary>
            /// 快捷键（如 Keys.Escape）
            /// </summary>
            public Keys Key { get; set; }
        }

        private readonly List<ButtonItem> _buttons;
        private string _resultCode;

        public MessageDialog(string message, List<ButtonItem> buttons, string title)
        {
            _buttons = buttons;
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Padding = new Padding(9);
            this.StartPosition = FormStartPosition.CenterParent;

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Location = new Point(9, 9) };
            layout.Controls.Add(new Label
            {
                AutoSize = true,
                MaximumSize = new Size(420, 0),
                MinimumSize = new Size(240, 0),
                Margin = new Padding(3, 3, 3, 15),
                Text = message
            });
            var buttonPanel = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right, WrapContents = false };
            foreach (var item in buttons)
            {
                var button = new Button { AutoSize = true, MinimumSize = new Size(75, 25), Text = item.Text, Tag = item };
                button.Click += (s, e) => Return((ButtonItem)((Button)s).Tag);
                buttonPanel.Controls.Add(button);
            }
            layout.Controls.Add(buttonPanel);
            this.Controls.Add(layout);
        }

        public string ShowMessageDialog()
        {
            this.ShowDialog();
            return ResultCode();
        }

        public string ShowMessageDialog(IWin32Window owner)
        {
            this.ShowDialog(owner);
            return ResultCode();
        }

        public static string ShowMessageAndGetResultCode(IWin32Window owner, string message, List<ButtonItem> buttons)
        {
            using (var dialog = new MessageDialog(message, buttons, "提示"))
            {
                return dialog.ShowMessageDialog(owner);
            }
        }

        public static string ShowMessageAndGetResultCode(IWin32Window owner, string message, params ButtonItem[] buttons)
        {
            return ShowMessageAndGetResultCode(owner, message, new List<ButtonItem>(buttons));
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var item = _buttons.Find(m => m.Key != Keys.None && m.Key == keyData);
            if (item != null)
            {
                Return(item);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // 不点按钮关掉窗口与按 Esc 相同（调用者：“关掉提示”按 Esc 那一项处理）
        private string ResultCode()
        {
            return _resultCode ?? _buttons.Find(m => m.Key == Keys.Escape)?.Code;
        }

        private void Return(ButtonItem item)
        {
            _resultCode = item.Code;
            this.DialogResult = DialogResult.OK;
        }
    }
}
