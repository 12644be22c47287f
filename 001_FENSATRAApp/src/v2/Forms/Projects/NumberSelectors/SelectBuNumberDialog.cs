using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects.NumberSelectors
{
    /// <summary>
    /// 分部工程编号（e70101）：按段填写，确定后 ReturnNumber 为各段以“-”连接的编号
    /// </summary>
    public partial class SelectBuNumberDialog : DialogBase
    {
        protected ICommandSender _commandSender;
        protected IEventPublisher _eventPublisher;
        protected ILogFactory _logFactory;
        private List<TextBox> _segmentTextBoxes = new List<TextBox>();

        public SelectBuNumberDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            string segment1, string segment2, string segment3, string fbfxNumber, string segment5)
            : this(commandSender, eventPublisher, logFactory, "分部工程编号",
                new[] { "第1段", "第2段", "第3段", "分部工程代码", "第5段" },
                new[] { segment1, segment2, segment3, fbfxNumber, segment5 })
        {
        }

        /// <summary>
        /// segmentNames and segments are read by the same index, so segments needs at least as many
        /// items as segmentNames. The order given is the order of the parts in the number.
        /// </summary>
        protected SelectBuNumberDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            string title, string[] segmentNames, string[] segments)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;

            InitializeComponent();

            this.Text = title;
            for (int i = 0; i < segmentNames.Length; i++)
            {
                var label = new Label { Text = segmentNames[i], AutoSize = false, Size = new Size(90, 18), TextAlign = ContentAlignment.BottomLeft };
                // A null segment shows as an empty box, because TextBox.Text never returns null.
                var textBox = new TextBox { Text = segments[i], Size = new Size(90, 21) };
                textBox.TextChanged += SegmentTextBox_TextChanged;
                var panel = new Panel { Size = new Size(96, 44), Margin = new Padding(0) };
                textBox.Location = new Point(0, 20);
                panel.Controls.Add(label);
                panel.Controls.Add(textBox);
                SegmentPanel.Controls.Add(panel);
                _segmentTextBoxes.Add(textBox);
            }
            // Fills the preview once for the starting values; after this, only edits update it.
            SegmentTextBox_TextChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// 确定后的编号
        /// </summary>
        public string ReturnNumber { get; private set; }

        private string GetNumber()
        {
            // Empty segments keep their separators. For example, "01", " 2 ", "", "A", "5" gives
            // "01-2--A-5".
            return string.Join("-", _segmentTextBoxes.Mapping(m => m.Text.Trim()));
        }

        private void SegmentTextBox_TextChanged(object sender, EventArgs e)
        {
            PreviewLabel.Text = "编号：" + GetNumber();
        }

        /// <summary>
        /// 回车同确定
        /// </summary>
        protected override void EnterHandler()
        {
            OKButton_Click(this, EventArgs.Empty);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // 编号按“-”分段读回，段内不能再有“-”
            if (_segmentTextBoxes.Exists(m => m.Text.Contains("-")))
            {
                MessageBox.Show(this, "各段编号中不能包含“-”", "提示");
                return;
            }
            // ReturnNumber is set only here, so it stays null after cancel.
            ReturnNumber = GetNumber();
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
