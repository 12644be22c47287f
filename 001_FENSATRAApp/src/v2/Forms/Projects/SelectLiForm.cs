/*
 * Shows named byte payloads in a one-column grid and previews the selected one in the embedded
 * spreadsheet control. Choosing a row loads its bytes into the control and moves to sheet 0,
 * column 1, row 1. The submit button reads the control's current content back as bytes and passes
 * it, with this form, to the caller's callback. The grid is bound only once the form is shown.
 */
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.Models;
using NY.Common.WinForm.Dialogs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    public partial class SelectLiForm : DialogBase
    {
        private XAction<Form, byte[]> _selectAction;
        private List<XTuple<string, byte[]>> _tableNames;

        public SelectLiForm(List<XTuple<string, byte[]>> tableNames, XAction<Form, byte[]> selectAction)
        {
            _selectAction = selectAction;
            _tableNames = tableNames;

            InitializeComponent();

            // Without this, binding would add a column for each tuple property; only the name
            // column is wanted.
            TableGridView.AutoGenerateColumns = false;
        }

        private void SetDefaultOriginalRecordTableForm_Shown(object sender, EventArgs e)
        {
            TableGridView.DataSource = _tableNames;
            // Selecting the first cell fires the selection handler, so the first entry is
            // previewed at once; an empty list leaves the control blank.
            if (TableGridView.Rows.Count > 0)
            {
                TableGridView.Rows[0].Cells[0].Selected = true;
            }
        }

        private void TableGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridView dataGridView = sender as DataGridView;
            DataGridViewRow dataGridViewRow = dataGridView.Rows[e.RowIndex];

            XTuple<string, byte[]> rowValue = dataGridViewRow.DataBoundItem as XTuple<string, byte[]>;

            // The name column has no bound property, so its text is set from Item1 here.
            if (e.ColumnIndex == dataGridViewRow.Cells[TableGridView_Name.Name].ColumnIndex)
            {
                e.Value = rowValue.Item1;
            }
        }

        private void TableGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (TableGridView.SelectedCells?.Count > 0)
            {
                var tableInfo = TableGridView.SelectedCells[0].OwningRow.DataBoundItem as XTuple<string, byte[]>;

                CellUtils.SetContent(Cell1, tableInfo.Item2);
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
            // The payload sent is whatever the control holds now, not the stored bytes of the
            // selected row.
            var data = CellUtils.GetContent(Cell1);

            _selectAction.Invoke(this, data);
        }

        protected override bool HandleEnterKey => false;
    }
}
