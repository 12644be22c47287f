using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 部位管理：编辑部位名称及其容量单位。名称为空的一行是默认部位，总会保留。
    /// </summary>
    public partial class JianV4PartManagerForm : DialogBase
    {
        public JianV4PartManagerForm(Dictionary<string, string> partAndUnits)
        {
            InitializeComponent();
            if (partAndUnits != null)
            {
                foreach (var item in partAndUnits)
                {
                    PartGridView.Rows.Add(item.Key, item.Value);
                }
            }
        }

        public Dictionary<string, string> PartData { get; private set; }

        // 回车用于表格编辑
        protected override bool HandleEnterKey => false;

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited so its value is included in the loop below.
            PartGridView.EndEdit();
            var partData = new Dictionary<string, string>();
            foreach (DataGridViewRow row in PartGridView.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                // Null cells count as empty and names are trimmed, so " A" and "A" collide, and a
                // blank name is the default part.
                var name = (row.Cells[PartGridView_Name.Index].Value as string ?? string.Empty).Trim();
                var unit = (row.Cells[PartGridView_Unit.Index].Value as string ?? string.Empty).Trim();
                // A duplicate stops OK with the dialog still open, and PartData keeps its previous
                // value.
                if (partData.ContainsKey(name))
                {
                    MessageBox.Show(this, $"部位名称重复：{(name.Length == 0 ? "默认部位" : name)}");
                    return;
                }
                partData.Add(name, unit);
            }
            // The default part is always in the result, even when the user deleted its row.
            if (!partData.ContainsKey(string.Empty))
            {
                partData.Add(string.Empty, string.Empty);
            }
            PartData = partData;
            this.DialogResult = DialogResult.OK;
        }
    }
}
