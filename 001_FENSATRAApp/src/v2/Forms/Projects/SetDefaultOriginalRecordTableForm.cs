using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 选择原始记录表格：左侧表格名称，右侧预览，确定后把名称交给 selectAction（由它关闭窗体）
    /// </summary>
    public partial class SetDefaultOriginalRecordTableForm : DialogBase
    {
        private Dictionary<string, byte[]> _tableData;
        private string _tableName;
        private XAction<Form, string> _selectAction;

        public SetDefaultOriginalRecordTableForm(Dictionary<string, byte[]> tableData, string tableName, XAction<Form, string> selectAction)
        {
            _tableData = tableData;
            _tableName = tableName;
            _selectAction = selectAction;

            InitializeComponent();
        }

        private void SetDefaultOriginalRecordTableForm_Shown(object sender, EventArgs e)
        {
            // List order follows the dictionary's key enumeration.
            foreach (var name in _tableData.Keys)
            {
                TableListBox.Items.Add(name);
            }
            if (TableListBox.Items.Count > 0)
            {
                // 选中当前使用的表格，没有则选第一个
                var index = string.IsNullOrEmpty(_tableName) ? -1 : TableListBox.Items.IndexOf(_tableName);
                // Setting SelectedIndex raises SelectedIndexChanged, which loads the preview.
                TableListBox.SelectedIndex = index < 0 ? 0 : index;
            }
        }

        private void TableListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TableListBox.SelectedItem != null)
            {
                // Only keys of _tableData are ever put in the list, so the lookup finds the
                // selected name.
                CellUtils.SetContent(Cell1, _tableData[(string)TableListBox.SelectedItem]);
                // After loading, the cursor is moved to sheet 0, column 1, row 1 so the preview
                // opens at that cell.
                CellUtils.Goto(Cell1, new CellPosition
                {
                    Sheet = 0,
                    Col = 1,
                    Row = 1
                });
            }
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            if (TableListBox.SelectedItem == null)
            {
                MessageBox.Show(this, "请选择表格", "提示");
                return;
            }
            // The form stays open. selectAction gets it together with the chosen name.
            _selectAction.Invoke(this, (string)TableListBox.SelectedItem);
        }

        protected override bool HandleEnterKey => false;
    }
}
