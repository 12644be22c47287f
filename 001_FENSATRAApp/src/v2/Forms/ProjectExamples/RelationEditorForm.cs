/*
 * Edits an ordered list of items related to one main record. A grid bound to _items shows each
 * item's name and signed day count, with button columns to change the count by one, move the row
 * up or down, or remove it. Items enter through the constructor or AddRelationItem, and both use
 * AddRelationItems, which skips the main id and duplicates. Save passes the list to the save
 * callback as ReturnItem objects. Closing with unsaved changes asks for confirmation and then runs
 * the closing callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;

namespace FENSATRA.App.v2.Forms.ProjectExamples {
  public partial class RelationEditorForm : Form {
    /// <summary>
    /// Items with this id are refused, so the main record can never list itself.
    /// </summary>
    private string _mainId;
    private string _mainName;

    /// <summary>
    /// Bound to GridView. Its order is the row order and the order handed to the save callback.
    /// </summary>
    private List<Item> _items = new List<Item>();
    /// <summary>
    /// Set by every content click in the grid and by AddRelationItem, and cleared only on save;
    /// while true, closing asks first.
    /// </summary>
    private bool _hasChanged = false;
    private NY.Common.Delegates.Action _closeingAction;
    private System.Action<List<ReturnItem>> _saveAction;

    public RelationEditorForm(string id, string name, List<Item> relationedItems, NY.Common.Delegates.Action closeingAction, System.Action<List<ReturnItem>> saveAction) {
      _mainId = id;
      _mainName = name;
      _closeingAction = closeingAction;
      _saveAction = saveAction;

      InitializeComponent();
      MainTableNameLabel.Text = $"《{name}》的关联表格";
      GridView.AutoGenerateColumns = false;
      // A null list makes the comparison false, so nothing is added.
      if (relationedItems?.Count > 0) {
        AddRelationItems(relationedItems);
      }
    }

    private void AddRelationItems(List<Item> items) {
      // A plain List<T> gives the grid no change notices, so unbinding here and rebinding at the
      // end makes it show the new rows.
      GridView.DataSource = null;

      foreach (var item in items) {
        if (item.Id == _mainId) continue;

        if (_items.Exists(m => m.Id == item.Id)) continue;

        // Incoming items are copied, so later edits to DateDiffer leave the caller's objects
        // unchanged.
        _items.Add(new Item() {
          Id = item.Id,
          Name = item.Name,
          DateDiffer = item.DateDiffer,
          FolderName = item.FolderName
        });
      }
      GridView.DataSource = _items;
    }

    private void GridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
      if (e.RowIndex < 0) return;
      var gridView = (DataGridView)sender;
      var currentRow = gridView.Rows[e.RowIndex];
      var currentItem = (Item)currentRow.DataBoundItem;

      // Only the date column is reformatted. For example, DateDiffer 3 gives "推后3天", -2 gives
      // "提前2天", 0 gives "同天" and null gives an empty cell.
      if (e.ColumnIndex == currentRow.Cells[GridView_Date.Name].ColumnIndex) {
        string dateStr = string.Empty;
        if (currentItem.DateDiffer.HasValue) {
          if (currentItem.DateDiffer.Value == 0) {
            dateStr = "同天";
          } else if (currentItem.DateDiffer.Value > 0) {
            dateStr = $"推后{currentItem.DateDiffer.Value}天";
          } else {
            dateStr = $"提前{Math.Abs(currentItem.DateDiffer.Value)}天";
          }
        }
        e.Value = dateStr;
      }
    }

    private void GridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
      if (e.RowIndex < 0) return;
      var gridView = (DataGridView)sender;
      var currentRow = gridView.Rows[e.RowIndex];
      var currentItem = (Item)currentRow.DataBoundItem;

      // A 100-pixel left padding in a 40-pixel column leaves the button no room, so the first row
      // shows no Up button and the last row no Down button.
      if (e.ColumnIndex == currentRow.Cells[GridView_Up.Name].ColumnIndex) {
        if (e.RowIndex == 0) {
          currentRow.Cells[e.ColumnIndex].Style = new DataGridViewCellStyle { Padding = new Padding(100, 0, 0, 0) };
        }
      }
      if (e.ColumnIndex == currentRow.Cells[GridView_Down.Name].ColumnIndex) {
        if (e.RowIndex == gridView.Rows.Count - 1) {
          currentRow.Cells[e.ColumnIndex].Style = new DataGridViewCellStyle { Padding = new Padding(100, 0, 0, 0) };
        }
      }
    }

    private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
      _hasChanged = true;
      if (e.RowIndex < 0) return;
      var gridView = (DataGridView)sender;
      var currentRow = gridView.Rows[e.RowIndex];
      var currentItem = (Item)currentRow.DataBoundItem;

      // Saved so the same row can be selected again after the rebind below.
      int? selectionIndex = gridView.SelectedRows.FirstOrDefault<DataGridViewRow>()?.Index;

      if (e.ColumnIndex == gridView.Columns.IndexOf(GridView_Delete)) {
        gridView.DataSource = null;
        _items.Remove(currentItem);
        selectionIndex = null;
      } else if (e.ColumnIndex == gridView.Columns.IndexOf(GridView_PlusDate)) {
        // A null count is treated as 0, so the first "+" click gives 1.
        currentItem.DateDiffer = (currentItem.DateDiffer ?? 0) + 1;
        gridView.Refresh();
      } else if (e.ColumnIndex == gridView.Columns.IndexOf(GridView_MinusDate)) {
        currentItem.DateDiffer = (currentItem.DateDiffer ?? 0) - 1;
        gridView.Refresh();
      } else if (e.RowIndex > 0 && e.ColumnIndex == gridView.Columns.IndexOf(GridView_Up)) {
        gridView.DataSource = null;
        // Example: with [A,B,C], Up on C gives index 2, and after the move the list is [A,C,B]
        // with row 1 selected.
        int index = _items.IndexOf(currentItem);
        if (index > 0) {
          _items.Remove(currentItem);
          _items.Insert(index - 1, currentItem);
          selectionIndex = index - 1;
        }
      } else if (e.RowIndex < gridView.Rows.Count - 1 && e.ColumnIndex == gridView.Columns.IndexOf(GridView_Down)) {
        gridView.DataSource = null;
        int index = _items.IndexOf(currentItem);
        if (index < _items.Count - 1) {
          // For the second-to-last item, removing it and appending puts it last. Example: with
          // [A,B,C,D], Down on B gives [A,C,B,D] with row 2 selected.
          if (index == _items.Count - 2) {
            _items.Remove(currentItem);
            _items.Add(currentItem);
          } else {
            _items.Remove(currentItem);
            _items.Insert(index + 1, currentItem);
          }
          selectionIndex = index + 1;
        }
      } else {
        return;
      }
      // After the rebind the saved row is selected again; after a delete, every selected row is
      // cleared instead.
      gridView.DataSource = _items;
      if (selectionIndex.HasValue) {
        gridView.Rows[selectionIndex.Value].Selected = true;
      } else {
        foreach (DataGridViewRow row in gridView.SelectedRows) {
          if (row.Selected) {
            row.Selected = false;
          }
        }
      }
    }

    private void GridView_CellClick(object sender, DataGridViewCellEventArgs e) {
    }

    private void RelationEditorForm_FormClosing(object sender, FormClosingEventArgs e) {
      if (_hasChanged) {
        // Answering No cancels the close and skips the closing callback, so the callback runs only
        // when the form really closes.
        if (MessageBox.Show(this, "您正在操作还未保存，是否要关闭？", "提示", MessageBoxButtons.YesNo) == DialogResult.No) {
          e.Cancel = true;
          return;
        }
      }
      _closeingAction?.Invoke();
    }

    private void SaveButton_Click(object sender, EventArgs e) {
      // Name is dropped. The callback gets Id, FolderName and DateDiffer in the current row order.
      _saveAction(_items?.Mapping(m => new ReturnItem() {
        Id = m.Id,
        FolderName = m.FolderName,
        DateDiffer = m.DateDiffer
      }));
      // Cleared before Close so FormClosing does not ask about changes that were just saved.
      _hasChanged = false;
      this.Close();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // Escape goes through FormClosing, so the unsaved-changes prompt applies here too.
      if (keyData == Keys.Escape) {
        this.Close();
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    public void AddRelationItem(Item item) {
      // Unlike the constructor, which silently skips the main id and duplicates, this throws
      // BizException for them.
      if (item.Id == _mainId) throw new BizException("该表格已添加");
      if (_items.Exists(m => m.Id == item.Id)) throw new BizException("该表格已添加");
      AddRelationItems(new List<Item> { item });
      _hasChanged = true;
    }


    public class Item {
      public string Id { get; set; }
      public string Name { get; set; }
      public string FolderName { get; set; }
      /// <summary>
      /// A signed count of days shown in the date column; null leaves that cell empty.
      /// </summary>
      public int? DateDiffer { get; set; }
      public Item() { }
    }

    public class ReturnItem {
      public string Id { get; set; }
      public string FolderName { get; set; }
      public int? DateDiffer { get; set; }
      public ReturnItem() { }
    }
  }
}
