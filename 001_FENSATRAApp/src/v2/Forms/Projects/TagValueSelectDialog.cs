using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 标识值选择：列出该标识保存的常用值，可添加、删除（立即保存），选中或输入后确定，ReturnContent 为结果
    /// </summary>
    public partial class TagValueSelectDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private XFunc<string[]> _getValuesFunc;
        private XAction<List<string>> _saveValuesAction;

        public TagValueSelectDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, string tagFullName,
            XFunc<string[]> getValuesFunc, string content, XAction<List<string>> saveValuesAction)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _getValuesFunc = getValuesFunc;
            _saveValuesAction = saveValuesAction;

            InitializeComponent();

            TagNameLabel.Text = tagFullName;
            ContentTextBox.Text = content;
        }

        /// <summary>
        /// 确定后的内容
        /// </summary>
        public string ReturnContent { get; private set; }

        protected override bool HandleEnterKey => false;

        private void TagValueSelectDialog_Shown(object sender, EventArgs e)
        {
            // A null result leaves the list empty.
            var values = _getValuesFunc?.Invoke();
            if (values != null)
            {
                ValueListBox.Items.AddRange(values);
            }
        }

        private void SaveValues()
        {
            // The whole list is rebuilt in display order. saveValuesAction always gets the full
            // set, not the single change.
            var values = new List<string>();
            foreach (var item in ValueListBox.Items)
            {
                values.Add((string)item);
            }
            // Saved immediately. Closing the dialog without OK does not undo an add or delete.
            _saveValuesAction?.Invoke(values);
        }

        private void ValueListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValueListBox.SelectedItem != null)
            {
                // Picking a value overwrites whatever was typed in the text box.
                ContentTextBox.Text = (string)ValueListBox.SelectedItem;
            }
        }

        private void ValueListBox_DoubleClick(object sender, EventArgs e)
        {
            if (ValueListBox.SelectedItem != null)
            {
                // Only fires with a selection, and the click before it has already copied that
                // value into the text box.
                OKButton_Click(sender, e);
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // 多行内容按一行保存（值以换行分隔存储）
            var value = ContentTextBox.Text.Replace(Environment.NewLine, " ").Trim();
            // Empty or duplicate values are ignored. The duplicate check is exact string equality,
            // so case and inner spaces count.
            if (string.IsNullOrEmpty(value) || ValueListBox.Items.Contains(value))
            {
                return;
            }
            ValueListBox.Items.Add(value);
            SaveValues();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (ValueListBox.SelectedIndex < 0)
            {
                return;
            }
            ValueListBox.Items.RemoveAt(ValueListBox.SelectedIndex);
            SaveValues();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Returns the text as typed, untrimmed and possibly multi-line, unlike values added to
            // the list.
            ReturnContent = ContentTextBox.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
