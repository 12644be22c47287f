using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.TemplateEditors;
using WELMEREL.Contract.Entities.UserTables;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.UserTemplates
{
    /// <summary>
    /// 编辑个人表格节点的名称、类型和检验批编号；确定后调用者读取 Return… 属性
    /// </summary>
    public partial class EditNodeDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        /// <summary>
        /// 可选的类型：文件夹与各类表格
        /// </summary>
        private static readonly Dictionary<InfoType, string> TypeNames = new Dictionary<InfoType, string>
        {
            { InfoType.Folder, "文件夹" },
            { InfoType.Table, "表格" },
            { InfoType.Table_Device, "设备" },
            { InfoType.Table_Test, "试验" },
            { InfoType.Table_Other, "其他" },
            { InfoType.Table_Inspection, "检验" },
            { InfoType.Table_Material, "材料" },
            { InfoType.Table_Record, "记录" }
        };

        public EditNodeDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, string name, string fbfxId, InfoType infoType)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();
            NameTextBox.Text = name;
            JianNoTextBox.Text = fbfxId;
            // Items follow the key order of TypeNames, and the item whose Tag equals infoType is
            // the one selected at the start.
            ComboBoxUtils.BindList(TypeComboBox, ComboBoxItem<InfoType>.CreateList(TypeNames.Keys, item => TypeNames[item]), item => item.Tag == infoType);
        }

        private void SaveAndReturnOK()
        {
            // ReturnName is trimmed, so a name of only spaces counts as empty. On either failure
            // DialogResult stays unset and the dialog stays open.
            if (string.IsNullOrEmpty(ReturnName))
            {
                MessageBox.Show(this, "请输入名称");
                return;
            }
            if (TypeComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "请选择类型");
                return;
            }
            // Setting DialogResult closes the modal dialog. Callers should read the Return…
            // properties only after OK.
            DialogResult = DialogResult.OK;
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            SaveAndReturnOK();
        }

        private void JianNoSelectPictureBox_Click(object sender, EventArgs e)
        {
            using (var dialog = new FbfxSelectDialog(_commandSender, _eventPublisher, _logFactory, JianNoTextBox.Text))
            {
                dialog.StartPosition = FormStartPosition.Manual;
                // Places the picker just right of this dialog with a 3-pixel gap and the top edges
                // aligned.
                dialog.Location = new System.Drawing.Point(this.Location.X + this.Width + 3, this.Location.Y);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result replaces the number. Cancelling keeps whatever was typed.
                    JianNoTextBox.Text = dialog.ReturnFbfxId;
                }
            }
        }

        /// <summary>
        /// Enter runs the same checks as the submit button.
        /// </summary>
        protected override void EnterHandler()
        {
            SaveAndReturnOK();
        }

        public string ReturnName
        {
            get { return NameTextBox.Text.Trim(); }
        }

        public string ReturnFbfxId
        {
            get { return JianNoTextBox.Text?.Trim(); }
        }

        public InfoType ReturnInfoType
        {
            // After OK a selection always exists, because SaveAndReturnOK refuses an empty one.
            get { return ComboBoxUtils.GetSelectedValue<ComboBoxItem<InfoType>>(TypeComboBox).Tag; }
        }
    }
}
