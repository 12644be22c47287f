using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 检验批容量编辑：每个部位（名称，单位）填一个数量，确定后 GetCapacityText 为“名称数量单位”以空格连接的容量文本
    /// </summary>
    public partial class EditCapacitiesForm : DialogBase
    {
        public EditCapacitiesForm(Dictionary<string, string> capacities, string capacityText)
        {
            InitializeComponent();

            // 现有文本按“前缀数量单位”分析，前缀即部位名称
            var amounts = WELMEREL.Cell.Utils.CommonUtils.AnayleCapacityAmountAndUnit(capacityText);
            foreach (var capacity in capacities)
            {
                // A part with no amount in the existing text starts with an empty cell.
                var amount = amounts.ContainsKey(capacity.Key) ? amounts[capacity.Key].Item1.ToString() : null;
                CapacityGridView.Rows.Add(capacity.Key, amount, capacity.Value);
            }
        }

        /// <summary>
        /// 确定后的容量文本
        /// </summary>
        public string GetCapacityText { get; private set; }

        protected override bool HandleEnterKey => false;

        private void OKButton_Click(object sender, EventArgs e)
        {
            // With EditOnEnter, the cell still being edited has not committed its value yet.
            // EndEdit commits it so the last typed amount is read.
            CapacityGridView.EndEdit();
            var texts = new List<string>();
            foreach (DataGridViewRow row in CapacityGridView.Rows)
            {
                var amount = Convert.ToString(row.Cells[CapacityGridView_Amount.Index].Value)?.Trim();
                if (string.IsNullOrEmpty(amount))
                {
                    // A blank amount leaves that part out of the text entirely.
                    continue;
                }
                // One invalid or negative amount aborts the whole save. The dialog stays open and
                // GetCapacityText is left unchanged.
                if (!double.TryParse(amount, out double value) || value < 0)
                {
                    MessageBox.Show(this, $"“{row.Cells[CapacityGridView_Name.Index].Value}”的数量不是有效的数字", "提示");
                    return;
                }
                // The amount is written as typed, not reformatted. For example, "一层", "1.50", "m²"
                // gives "一层1.50m²".
                texts.Add($"{row.Cells[CapacityGridView_Name.Index].Value}{amount}{row.Cells[CapacityGridView_Unit.Index].Value}");
            }
            // If every amount is blank, the result is an empty string.
            GetCapacityText = string.Join(" ", texts);
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
