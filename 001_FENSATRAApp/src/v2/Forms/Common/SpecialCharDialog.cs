using System;
using System.Drawing;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Common
{
    /// <summary>
    /// 插入特殊字符：点一个符号即以 OK 关闭，SpecialChar 为该符号。
    /// </summary>
    public partial class SpecialCharDialog : DialogBase
    {
        private const string Chars = "Φ§∪∩№☉♀♂☆★○●◎◇◆□■△▲◢◣◤◥※↑↓←→↖↗↘↙√＋－×÷±＜＞≤≥≈≠∽≌≮≯⊙μ∴∥⊥≡∷∑∝∞∫∮⊕Ω°℃‰αβγδεθλπσφψω";
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;

        public SpecialCharDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();
            foreach (var c in Chars)
            {
                var button = new Button();
                button.Size = new Size(28, 28);
                button.Margin = new Padding(1);
                button.Text = c.ToString();
                button.Click += CharButton_Click;
                CharsPanel.Controls.Add(button);
            }
        }

        public string SpecialChar { get; private set; }

        private void CharButton_Click(object sender, EventArgs e)
        {
            SpecialChar = ((Button)sender).Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
