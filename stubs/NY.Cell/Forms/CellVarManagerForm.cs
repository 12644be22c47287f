// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Forms.CellVarManagerForm): written from its callers.
using System;
using System.Windows.Forms;
using AxCELL50Lib;

namespace NY.Cell.Forms
{
    /// <summary>
    /// 变量管理：列出表格中的变量，可定位和删除
    /// </summary>
    public class CellVarManagerForm : Form
    {
        private readonly AxCell _cell;
        private readonly ListView _varListView = new ListView();

        public CellVarManagerForm(AxCell cell)
        {
            _cell = cell;
            Text = "变量管理";
            _varListView.Dock = DockStyle.Fill;
            _varListView.View = View.Details;
            _varListView.FullRowSelect = true;
            _varListView.Columns.Add("名称", 160);
            _varListView.Columns.Add("类型", 80);
            _varListView.DoubleClick += (sender, e) => GotoSelectedVar();
            var toolStrip = new ToolStrip();
            toolStrip.Items.Add(new ToolStripButton("刷新", null, (sender, e) => LoadVars()));
            toolStrip.Items.Add(new ToolStripButton("删除", null, (sender, e) => DeleteSelectedVar()));
            Controls.Add(_varListView);
            Controls.Add(toolStrip);
            Load += (sender, e) => LoadVars();
        }

        public void LoadVars()
        {
            _varListView.Items.Clear();
            foreach (var varInfo in CellUtils.GetVarInfos(_cell))
            {
                _varListView.Items.Add(new ListViewItem(new[] { varInfo.Name, varInfo.Type.ToString() }));
            }
        }

        private void GotoSelectedVar()
        {
            if (_varListView.SelectedItems.Count > 0)
            {
                var position = CellUtils.GetCellPositionByCellVar(_cell, _varListView.SelectedItems[0].Text);
                var area = CellUtils.GetAreaVarArea(_cell, _varListView.SelectedItems[0].Text);
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                }
                else if (area != null)
                {
                    CellUtils.SelectRange(_cell, area);
                }
            }
        }

        private void DeleteSelectedVar()
        {
            foreach (ListViewItem item in _varListView.SelectedItems)
            {
                _cell.DeleteVar(_cell.GetIndex(item.Text));
            }
            LoadVars();
        }
    }
}
