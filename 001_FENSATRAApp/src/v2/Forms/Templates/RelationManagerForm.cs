using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.Contract.Commands.UserSettings.Relations;

namespace FENSATRA.App.v2.Forms.Templates
{
    /// <summary>
    /// 设置模板表格的关联表格：左侧模板树“加入关联”或双击表格添加，可设文件夹名称和日期差，保存后替换该表原有的关联
    /// </summary>
    public partial class RelationManagerForm : Form
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        private string _infoUri;
        private string _infoName;

        private XAction _openAction;
        private XAction _closeAction;

        public RelationManagerForm(string infoUri, string infoName,
            ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            XAction openAction, XAction closeAction)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<RelationManagerForm>();

            _infoUri = infoUri;
            _infoName = infoName;

            _openAction = openAction;
            _closeAction = closeAction;

            InitializeComponent();

            MainTableLabel.Text = $"主表：{infoName}";
        }

        /// <summary>
        /// 加入关联表格；主表自身和已加入的表格不重复添加
        /// </summary>
        public void AddTable(string infoUri, string name, string folderName = null, int? dateDiffer = null)
        {
            if (string.IsNullOrEmpty(infoUri) || infoUri == _infoUri)
            {
                return;
            }
            foreach (DataGridViewRow row in TableGridView.Rows)
            {
                // The Tag holds the table's infoUri, the row identity used here for duplicates and
                // when saving.
                if ((string)row.Tag == infoUri)
                {
                    return;
                }
            }
            var index = TableGridView.Rows.Add(name, folderName, dateDiffer?.ToString());
            TableGridView.Rows[index].Tag = infoUri;
        }

        private void RelationManagerForm_Shown(object sender, EventArgs e)
        {
            _openAction?.Invoke();
        }

        private void RelationManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _closeAction?.Invoke();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (TableGridView.CurrentRow != null)
            {
                TableGridView.Rows.Remove(TableGridView.CurrentRow);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a value typed without leaving the cell is
            // read below instead of being lost.
            TableGridView.EndEdit();

            var items = new List<AddOrSaveRelationCommand.RelationItemModel>();
            foreach (DataGridViewRow row in TableGridView.Rows)
            {
                // An empty cell converts to an empty string, so blank or whitespace means no date
                // difference (null), not zero.
                var dateDifferText = Convert.ToString(row.Cells[DateDifferColumn.Index].Value)?.Trim();
                int? dateDiffer = null;
                if (!string.IsNullOrEmpty(dateDifferText))
                {
                    // One non-integer value aborts the whole save: nothing is sent and the form
                    // stays open.
                    if (!int.TryParse(dateDifferText, out var value))
                    {
                        MessageBox.Show(this, $"“{row.Cells[NameColumn.Index].Value}”的日期差须为整数（天）");
                        return;
                    }
                    dateDiffer = value;
                }
                // A blank or whitespace-only folder name is stored as null.
                var folderName = Convert.ToString(row.Cells[FolderNameColumn.Index].Value)?.Trim();
                items.Add(new AddOrSaveRelationCommand.RelationItemModel
                {
                    InfoUri = (string)row.Tag,
                    FolderName = string.IsNullOrEmpty(folderName) ? null : folderName,
                    DateDiffer = dateDiffer
                });
            }

            var appSetting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
            // Every remaining row is sent in one command; with all rows deleted the list is empty
            // but still sent.
            _commandSender.Send(new AddOrSaveRelationCommand
            {
                ProvinceId = appSetting.ProvinceId.Value,
                ProfessionId = appSetting.ProfessionId.Value,
                MainInfoUri = _infoUri,
                MainInfoName = _infoName,
                RelationItems = items
            });

            // Closing raises FormClosed, so the close action also runs after saving.
            Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
