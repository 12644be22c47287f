/*
 * Edits the multi-value assessment settings (MultiplePingDingModel formulas) that are stored as
 * link formulas on cells of an AxCell spreadsheet, limited to the sheet that is current when the
 * data is loaded. When the form is shown, or when CellChange or CellSheetChange is called, every
 * such formula on the current sheet is parsed and grouped into RandomAreaItem objects by their
 * sample area. GridView1 lists these areas, and entering a row binds its RandomSetting list to
 * GridView2. All edits change only the in-memory _randomItems list. SaveButton_Click deletes every
 * multiple formula and its related cell variables on the current sheet, then writes the list back
 * as formulas, cell variables and background colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.Cell;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.Link;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    public partial class Random2SettingForm : Form
    {
        /// <summary>
        /// Injected through the constructor. Only _commandSender is used in this class, to send the
        /// help-page command.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        /// <summary>
        /// The spreadsheet control that every read, navigation and save in this form acts on.
        /// </summary>
        private AxCell _cell;

        /// <summary>
        /// Working copy of the sample areas, kept sorted by sheet, then start row, then start
        /// column. GridView1 binds directly to this list, so every add or remove detaches the
        /// DataSource first and rebinds afterwards.
        /// </summary>
        private List<RandomAreaItem> _randomItems;
        /// <summary>
        /// Cell chosen for the average pass rate variable; null means none. It is written or
        /// deleted only on save.
        /// </summary>
        private CellPosition _averatePassRatePosition;

        /// <summary>
        /// One assessment rule for a sample area. The LimitedMinValue, AllowMinValue,
        /// AllowMaxValue, LimitedMaxValue and OverweightMultiples properties are bound by
        /// DataPropertyName to GridView2 columns, so edits in the grid write straight into these
        /// objects. LinkPosition has no bound column and is displayed through
        /// GridView2_CellFormatting.
        /// </summary>
        private class RandomSetting
        {
            /// <summary>
            /// 评定数据所在格
            /// </summary>
            public CellPosition LinkPosition { get; set; }
            /// <summary>
            /// 允许下界
            /// </summary>
            public double AllowMinValue { get; set; }
            /// <summary>
            /// 允许上界
            /// </summary>
            public double AllowMaxValue { get; set; }
            /// <summary>
            /// 超标倍数
            /// </summary>
            public double OverweightMultiples { get; set; }

            /// <summary>
            /// These flags are copied to and from the formula unchanged. A new setting starts with
            /// both false.
            /// </summary>
            public bool LimitedMinValue { get; set; }
            public bool LimitedMaxValue { get; set; }

        }

        /// <summary>
        /// 示例数区域类
        /// </summary>
        private class RandomAreaItem
        {
            /// <summary>
            /// 示例数区域
            /// </summary>
            public CellArea RandomArea { get; set; }

            /// <summary>
            /// Null for an area added in this form until its first setting is added. Saving
            /// requires this list to be non-empty.
            /// </summary>
            public List<RandomSetting> Settings { get; set; }

            /// <summary>
            /// 合格数设置格
            /// </summary>
            public CellPosition PassNumberCellPosition { get; set; }
            /// <summary>
            /// 合格率设置格
            /// </summary>
            public CellPosition PassRateCellPosition { get; set; }
            /// <summary>
            /// 应测数设置格
            /// </summary>
            public CellPosition CheckNumberCellPosition { get; set; }
        }

        /// <summary>
        /// Stores the position and shows it as column name plus row, without a sheet prefix.
        /// Passing null clears both the field and the text box.
        /// </summary>
        private void SetAveragePassRatePosition(CellPosition position)
        {
            if (position != null)
            {
                _averatePassRatePosition = position;
                this.AveragePassRatePositionTextBox.Text =
                    string.Format("{0}{1}",
                    CellUtils.GetExcelColumnName(_averatePassRatePosition.Col),
                    _averatePassRatePosition.Row);
            }
            else
            {
                _averatePassRatePosition = null;
                this.AveragePassRatePositionTextBox.Text = null;
            }
        }

        /// <summary>
        /// 获取当前页面所有多值评定
        /// </summary>
        /// <returns></returns>
        private List<RandomAreaItem> GetAllPingDings(AxCell cell, int sheet)
        {
            // Each area occurs once in the result. Every formula that names the same sheet and the
            // same start and end corners adds one more setting to the same item.
            List<RandomAreaItem> list = new List<RandomAreaItem>();

            // Formulas live on cells that carry link variables, so only those cells are scanned.
            var linkVarInfos = LinkUtils.GetCellLinkVarInfos(cell);

            foreach (var varInfo in linkVarInfos)
            {
                //只获取当前页
                if (varInfo.Sheet != sheet)
                {
                    // Formulas that point at an area on another sheet can still appear here if
                    // their link cell is on this sheet, because only the link cell's sheet is
                    // filtered.
                    continue;
                }

                var model = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);

                if (model != null && CollectionUtils.HasLength(model.Formula))
                {
                    foreach (var formulaStr in model.Formula)
                    {
                        // A cell may hold several formulas of different kinds; anything that does
                        // not parse to a MultiplePingDingModel is skipped.
                        var m = Analyzer.AnalyzeModel(formulaStr);
                        if (m != null && m is MultiplePingDingModel)
                        {
                            var ding = (MultiplePingDingModel)m;
                            // The match compares sheet and all four corners, so two areas that
                            // share a start but differ in size become separate items.
                            var area = list.Find(p => p.RandomArea.Sheet == ding.Sheet
                                && p.RandomArea.StartCol == ding.StartCol
                                && p.RandomArea.StartRow == ding.StartRow
                                && p.RandomArea.EndCol == ding.EndCol
                                && p.RandomArea.EndRow == ding.EndRow);

                            //在列表中查找，有无该示例数区域，没有则添加，有则往其中添加评定项
                            if (area == null)
                            {
                                // The RandomArea is a new CellArea built from the parsed model, so
                                // later edits to the item do not touch the model.
                                area = new RandomAreaItem()
                                {
                                    RandomArea = new CellArea()
                                    {
                                        Sheet = ding.Sheet,
                                        StartCol = ding.StartCol,
                                        StartRow = ding.StartRow,
                                        EndCol = ding.EndCol,
                                        EndRow = ding.EndRow
                                    },
                                    Settings = new List<RandomSetting>()
                                };

                                // The three result cells are found through cell variables whose
                                // names are derived from the area, the same names that
                                // SaveButton_Click deletes and defines. A missing variable
                                // presumably leaves the position null, which the grid shows as
                                // "-".
                                area.PassRateCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetPassRateVarName(area.RandomArea));
                                area.PassNumberCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetPassNumberVarName(area.RandomArea));
                                area.CheckNumberCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetCheckNumberVarName(area.RandomArea));
                                
                                // Appending only when an area is first seen keeps the order of
                                // first appearance; BindPingDing sorts the list afterwards.
                                list.Add(area);
                            }

                            // LinkPosition records the cell that holds this formula, not a cell
                            // inside the area.
                            area.Settings.Add(new RandomSetting()
                            {                              
                                AllowMaxValue = ding.AllowMaxValue,
                                AllowMinValue = ding.AllowMinValue,
                                LimitedMaxValue = ding.LimitedMaxValue,
                                LimitedMinValue = ding.LimitedMinValue,
                                OverweightMultiples = ding.OverweightMultiples,
                                LinkPosition = new CellPosition()
                                {
                                    Sheet = varInfo.Sheet,
                                    Col = varInfo.Col,
                                    Row = varInfo.Row
                                }
                            });
                        }
                    }
                }
            }

            // Returns an empty list, never null, when the sheet has no multiple formulas.
            return list;
        }

        /// <summary>
        /// 绑定评定数据
        /// </summary>
        private void BindPingDing()
        {
            // Reloads from the spreadsheet and discards any unsaved edits in _randomItems.
            var curSheet = _cell.GetCurSheet();

            // The grid is detached before the list is replaced so that it never displays a list
            // that is being rebuilt.
            GridView1.DataSource = null;
            _randomItems = GetAllPingDings(_cell, curSheet);
            // Order is sheet, then start row, then start column. For example, areas starting at
            // row 3 column 5 and row 3 column 2 on one sheet compare as 5 - 2 = 3, so the column 2
            // area comes first.
            _randomItems.Sort((x, y) =>
            {
                if (x.RandomArea.Sheet == y.RandomArea.Sheet)
                {
                    if (x.RandomArea.StartRow == y.RandomArea.StartRow)
                    {
                        return x.RandomArea.StartCol - y.RandomArea.StartCol;
                    }
                    else
                    {
                        return x.RandomArea.StartRow - y.RandomArea.StartRow;
                    }
                }
                else
                {
                    return x.RandomArea.Sheet - y.RandomArea.Sheet;
                }
            });
            // Clears the settings grid because no area row is current after a rebind;
            // GridView1_CellEnter binds it again when a row is entered.
            GridView2.DataSource = null;

            // With no areas the grid stays unbound instead of bound to an empty list.
            if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;
            }
            else
            {
                GridView1.DataSource = null;
            }
        }

        /// <summary>
        /// 修改界面样式
        /// 
        /// 设置其他格不选中相关设置不出现
        /// 设置其他格选中则相关设置出现
        /// 
        /// </summary>
        private void UpdateGridViewUIState()
        {
            // The three result columns, the splitter width (350 with them shown, 150 without) and
            // the link labels that fill them all follow the same check box.
            GridView_PassNumber.Visible = ShowPassNumberCheckBox.Checked;
            GridView_PassRate.Visible = ShowPassNumberCheckBox.Checked;
            GridView_CheckNumber.Visible = ShowPassNumberCheckBox.Checked;
            splitContainer1.SplitterDistance = ShowPassNumberCheckBox.Checked ? 350 : 150;
            this.SetCheckNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            this.SetPassNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            this.SetPassRateCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            this.AutoSetCheckBox.Visible = ShowPassNumberCheckBox.Checked;
        }

        /// <summary>
        /// 当前对象是否已经有格子被占用了 如果有 则清空已经存在的格
        /// </summary>
        /// <param name="position"></param>
        private void ClearPostionIfExists(CellPosition position)
        {
            // Nothing to clear when no areas are loaded.
            if (!CollectionUtils.HasLength(_randomItems))
            {
                return;
            }

            // Keeps each spreadsheet cell in at most one result role across all areas. Before a
            // cell is assigned as a check, pass or rate cell, any area already using it in any of
            // these roles loses that slot.
            foreach (var area in _randomItems)
            {
                if (position.EqualPosition(area.CheckNumberCellPosition))
                {
                    area.CheckNumberCellPosition = null;
                }
                if (position.EqualPosition(area.PassNumberCellPosition))
                {
                    area.PassNumberCellPosition = null;
                }
                if (position.EqualPosition(area.PassRateCellPosition))
                {
                    area.PassRateCellPosition = null;
                }
            }
        }

        //删除评定的相关操作
        private void DeleteSetting()
        {
            // Only a selected cell in the position column marks a setting for deletion. Selecting
            // other columns of a row removes nothing.
            if (GridView2.SelectedCells.Count == 0)
            {
                return;
            }

            var settings = new List<RandomSetting>();

            foreach (DataGridViewCell cell in GridView2.SelectedCells)
            {
                var row = cell.OwningRow;
                // A setting selected through several cells in the same column appears only once,
                // since each row has one position cell.
                var setting = (RandomSetting)row.DataBoundItem;

                //过滤删除的项
                if (cell.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
                {
                    settings.Add(setting);
                }
            }

            if (settings.Count > 0)
            {
                // Detach before removing so the grid does not keep rows for items that were just
                // taken out of the list.
                GridView2.DataSource = null;
                // The settings shown in GridView2 belong to GridView1's current row, so removal
                // happens in that item's list.
                var item = (RandomAreaItem)GridView1.CurrentRow.DataBoundItem;
                if (item.Settings != null)
                {
                    foreach (var setting in settings)
                    {
                        item.Settings.Remove(setting);
                    }
                }
                // When the last setting is removed the grid stays unbound; save then refuses this
                // area until a setting is added.
                if (item.Settings != null && item.Settings.Count > 0)
                {
                    GridView2.DataSource = item.Settings;
                }
            }
            GridView2.Refresh();
        }

        /// <summary>
        /// 开启窗口事件，绑定评定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Random2SettingForm_Shown(object sender, EventArgs e)
        {
            // Loads the data first so that the check box default below can inspect the loaded
            // result cells.
            BindPingDing();
            UpdateGridViewUIState();
            //设置默认值
            bool postionExist = false;
            // The "other cells" view starts switched on only if at least one area already has a
            // check, pass or rate cell defined.
            if (_randomItems != null)
            {
                foreach (var area in _randomItems)
                {
                    if (area.CheckNumberCellPosition != null
                        || area.PassNumberCellPosition != null
                        || area.PassRateCellPosition != null)
                    {
                        postionExist = true;
                        break;
                    }
                }
            }
            // Setting Checked to a different value raises CheckedChanged, which runs
            // UpdateGridViewUIState again with the new state.
            ShowPassNumberCheckBox.Checked = postionExist;

            // Reads the existing average pass rate variable; when none is found the helper
            // receives null and clears the field.
            SetAveragePassRatePosition(CellUtils.GetCellPositionByCellVar(_cell, "平均合格率[]"));
        }

        private void ShowPassNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the result columns and their link labels each time the check box
            // changes.
            UpdateGridViewUIState();
        }

        /// <summary>
        /// 绑定评定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row index -1 is the header row, which has no bound item.
            if (e.RowIndex < 0)
            {
                return;
            }

            // None of GridView1's columns has a DataPropertyName, so every cell text is produced
            // here from the bound RandomAreaItem.
            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];
            var item = (RandomAreaItem)row.DataBoundItem;

            //区域
            if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
            {
                // Builds "start-end" text from column names and row numbers.
                string position = string.Format("{0}{1}-{2}{3}",
                    CellUtils.GetExcelColumnName(item.RandomArea.StartCol),
                    item.RandomArea.StartRow,
                     CellUtils.GetExcelColumnName(item.RandomArea.EndCol),
                     item.RandomArea.EndRow);

                // Sheets are 0-based in the data but shown 1-based, and only sheets after the
                // first get a prefix. For example, sheet index 1 yields "[第2页]" in front of the
                // range.
                if (item.RandomArea.Sheet > 0)
                {
                    position = String.Format("[第{0}页]", item.RandomArea.Sheet + 1) + position;
                }

                e.Value = position;
            }

            //应测数
            if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                // Each result column shows "-" when its position is null, so cleared and never-set
                // cells look the same.
                var position = item.CheckNumberCellPosition;
                string txt;
                if (position != null)
                {
                    txt = string.Format("{0}{1}",
                  CellUtils.GetExcelColumnName(position.Col),
                   position.Row);
                    if (position.Sheet > 0)
                    {
                        txt = String.Format("[第{0}页]", position.Sheet + 1) + txt;
                    }
                }
                else
                {
                    txt = "-";
                }

                e.Value = txt;
            }

            //合格率
            if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var position = item.PassRateCellPosition;
                string txt;
                if (position != null)
                {
                    txt = string.Format("{0}{1}",
                      CellUtils.GetExcelColumnName(position.Col),
                       position.Row);
                    if (position.Sheet > 0)
                    {
                        txt = String.Format("[第{0}页]", position.Sheet + 1) + txt;
                    }
                }
                else
                {
                    txt = "-";
                }
                e.Value = txt;
            }

            //合格数
            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var position = item.PassNumberCellPosition;
                string txt;
                if (position != null)
                {
                    txt = string.Format("{0}{1}",
                   CellUtils.GetExcelColumnName(position.Col),
                   position.Row);

                    if (position.Sheet > 0)
                    {
                        txt = String.Format("[第{0}页]", position.Sheet + 1) + txt;
                    }
                }
                else
                {
                    txt = "-";
                }
                e.Value = txt;
            }
        }

        /// <summary>
        /// 绑定评定设置数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header row; no bound item.
            if (e.RowIndex < 0)
            {
                return;
            }

            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];
            // The item can be null while the grid is rebinding, in which case no value is
            // substituted.
            var item = (RandomSetting)row.DataBoundItem;

            if (item == null)
            {
                return;
            }

            //评定位置
            if (e.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
            {
                // Same format as the GridView1 position columns: column name plus row, with a
                // 1-based sheet prefix after the first sheet.
                var position = item.LinkPosition;
                string txt;
                if (position != null)
                {
                    txt = string.Format("{0}{1}",
                  CellUtils.GetExcelColumnName(position.Col),
                   position.Row);
                    if (position.Sheet > 0)
                    {
                        txt = String.Format("[第{0}页]", position.Sheet + 1) + txt;
                    }
                }
                else
                {
                    txt = "-";
                }
                e.Value = txt;
            }
        }

        /// <summary>
        /// Clicking a result column jumps to and selects that cell in the spreadsheet, if it is
        /// set. Any other column, including the area column, selects the whole sample area,
        /// starting from its first position.
        /// </summary>
        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];
            var item = (RandomAreaItem)row.DataBoundItem;

            //合格数
            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var position = item.PassNumberCellPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                }
            }
            //应测数
            else if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var position = item.CheckNumberCellPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                }
            }
            //合格率
            else if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var position = item.PassRateCellPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                }
            }
            else
            {
                CellUtils.Goto(_cell, item.RandomArea.GetFistPosition());
                CellUtils.SelectRange(_cell, item.RandomArea);
            }

            // Focus goes back to the grid after the spreadsheet selection changes, so keys such as
            // Delete still reach GridView1_KeyDown.
            dataGridView.Focus();
        }

        /// <summary>
        /// Clicking the position column jumps to the cell that holds the formula for that setting;
        /// other columns only refocus the grid.
        /// </summary>
        private void GridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];
            var setting = (RandomSetting)row.DataBoundItem;

            if (e.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
            {
                var position = setting.LinkPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                }
            }

            dataGridView.Focus();
        }

        /// <summary>
        /// Entering any cell of a row shows that area's settings. The list is sorted in place by
        /// sheet, row and column of the link cell first, so GridView2 and the saved order follow
        /// that order.
        /// </summary>
        private void GridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            if (this.GridView1.CurrentRow == null)
            {
                return;
            }

            // CurrentRow is used rather than e.RowIndex, so the bound item is whatever row the
            // grid reports as current.
            var item = (RandomAreaItem)GridView1.CurrentRow.DataBoundItem;

            if (item == null)
            {
                return;
            }

            if (item.Settings != null)
            {
                item.Settings.Sort((x, y) =>
                {
                    if (x.LinkPosition.Sheet == y.LinkPosition.Sheet)
                    {
                        if (x.LinkPosition.Row == y.LinkPosition.Row)
                        {
                            return x.LinkPosition.Col - y.LinkPosition.Col;
                        }
                        else
                        {
                            return x.LinkPosition.Row - y.LinkPosition.Row;
                        }
                    }
                    else
                    {
                        return x.LinkPosition.Sheet - y.LinkPosition.Sheet;
                    }

                });
            }

            // An area with no settings leaves GridView2 unbound.
            if (item.Settings != null && item.Settings.Count > 0)
            {
                GridView2.DataSource = item.Settings;
            }
            else
            {
                GridView2.DataSource = null;
            }
        }

        /// <summary>
        /// On right-click the context menu acts on the current selection. If the clicked cell is
        /// not already selected, the selection is replaced by that cell alone, so a right-click
        /// outside the selection never clears other rows.
        /// </summary>
        private void GridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                var row = dataGridView.Rows[e.RowIndex];

                var validIndexs = new List<int>()
                {
                    row.Cells[GridView_CheckNumber.Name].ColumnIndex,
                    row.Cells[GridView_PassNumber.Name].ColumnIndex,
                    row.Cells[GridView_PassRate.Name].ColumnIndex,
                };

                var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!dataGridView.SelectedCells.Contains(cell))
                {
                    foreach (DataGridViewCell selected in dataGridView.SelectedCells)
                    {
                        selected.Selected = false;
                    }
                    cell.Selected = true;
                }
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Same right-click behaviour as GridView1, but the menu only opens on the position column,
        /// the only column DeleteSetting reacts to.
        /// </summary>
        private void GridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                var row = dataGridView.Rows[e.RowIndex];

                if (e.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
                {
                    var cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (!dataGridView.SelectedCells.Contains(cell))
                    {
                        foreach (DataGridViewCell selected in dataGridView.SelectedCells)
                        {
                            selected.Selected = false;
                        }
                        cell.Selected = true;
                    }
                    contextMenuStrip2.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// 清除当前选中的评定相关位置
        /// </summary>
        private void ClearSelect()
        {
            // The action depends on which column each selected cell is in: a result column clears
            // only that position in the item, and the area column removes the whole area together
            // with its settings.
            if (GridView1.SelectedCells.Count == 0)
            {
                return;
            }

            // Areas are collected first and removed after the loop, because removing from the
            // bound list while walking the grid's selection would change the rows being read.
            var areas = new List<RandomAreaItem>();

            foreach (DataGridViewCell cell in this.GridView1.SelectedCells)
            {
                var row = cell.OwningRow;
                var item = (RandomAreaItem)row.DataBoundItem;

                if (cell.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
                {
                    item.CheckNumberCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
                {
                    item.PassNumberCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
                {
                    item.PassRateCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
                {
                    areas.Add(item);
                }
            }

            if (areas.Count > 0)
            {
                // The grid is detached before removal and rebound only if areas remain, so an
                // empty list leaves GridView1 unbound.
                GridView1.DataSource = null;
                foreach (var area in areas)
                {
                    _randomItems.Remove(area);
                }

                if (_randomItems.Count > 0)
                {
                    GridView1.DataSource = _randomItems;
                }
            }
            // Refresh repaints the cells whose positions were cleared, because those changes are
            // not seen by the binding.
            GridView1.Refresh();
        }

        /// <summary>
        /// Context menu on GridView1: same action as the Delete key and the area clear link.
        /// </summary>
        private void Menu_Clear_Click(object sender, EventArgs e)
        {
            ClearSelect();
        }

        /// <summary>
        /// Context menu on GridView2: same action as the Delete key and the delete link there.
        /// </summary>
        private void Menu_Setting_Clear_Click(object sender, EventArgs e)
        {
            DeleteSetting();
        }

        /// <summary>
        /// 设置应测数
        /// </summary>
        private void SetCheckNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Acts only when GridView1 has a selection, although the selection itself is not read;
            // the target cells come from the spreadsheet selection.
            if (GridView1.SelectedCells.Count == 0)
            {
                return;
            }

            if (!CollectionUtils.HasLength(_randomItems))
            {
                throw new BizException("请先添加示例数区域");
            }

            // A selection whose first position is row 1, column 1 is rejected in the same way as
            // having no selected spreadsheet position.
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }

            // With AutoSet on, only the column of the first selected cell is used. Each area gets
            // the cell in that column at its own start row, widened to any merged range there. For
            // example, column 7 and areas starting at rows 3 and 8 give cells in column 7 at rows
            // 3 and 8.
            if (AutoSetCheckBox.Checked)
            {
                var col = positions[0].Col;
                var sheet = positions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var mpos = CellUtils.GetMergeRangePostion(_cell, new CellPosition { Sheet = sheet, Col = col, Row = item.RandomArea.StartRow });
                    // Frees the cell from any role it holds in another area before assigning it
                    // here.
                    ClearPostionIfExists(mpos);
                    item.CheckNumberCellPosition = mpos;
                }
            }
            else
            {
                // Without AutoSet, a selected cell is assigned to an area only when its row equals
                // the area's start row. Selected cells on other rows are ignored, and one cell can
                // serve several areas that start on the same row.
                foreach (var position in positions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == position.Row)
                        {
                            ClearPostionIfExists(position);
                            item.CheckNumberCellPosition = position;
                        }
                    }
                }
            }

            // Positions are not bound properties, so the grid has to be repainted to show them.
            GridView1.Refresh();
        }

        /// <summary>
        /// 设置合格数
        /// </summary>
        private void SetPassNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same rules as SetCheckNumberCellLinkLabel_LinkClicked, applied to the pass number
            // cell.
            if (GridView1.SelectedCells.Count == 0)
            {
                return;
            }

            if (!CollectionUtils.HasLength(_randomItems))
            {
                throw new BizException("请先添加示例数区域");
            }

            // The first selected position at row 1, column 1 is treated as no selection.
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }

            // AutoSet: one column taken from the first selected cell, one row per area start,
            // merged ranges widened.
            if (AutoSetCheckBox.Checked)
            {
                var col = positions[0].Col;
                var sheet = positions[0].Sheet;

                foreach (var item in _randomItems)
                {
                    var mpos = CellUtils.GetMergeRangePostion(_cell, new CellPosition { Sheet = sheet, Col = col, Row = item.RandomArea.StartRow });
                    ClearPostionIfExists(mpos);
                    item.PassNumberCellPosition = mpos;
                }
            }
            else
            {
                // Manual mode matches each selected cell to areas by start row only.
                foreach (var position in positions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == position.Row)
                        {
                            ClearPostionIfExists(position);
                            item.PassNumberCellPosition = position;
                        }
                    }
                }
            }

            GridView1.Refresh();
        }

        /// <summary>
        /// 设置合格率
        /// </summary>
        private void SetPassRateCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same rules as the other two setters, applied to the pass rate cell.
            if (GridView1.SelectedCells.Count == 0)
            {
                return;
            }

            if (!CollectionUtils.HasLength(_randomItems))
            {
                throw new BizException("请先添加示例数区域");
            }

            // Row 1, column 1 as the first selected position counts as no selection.
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }

            // AutoSet: the first selected cell's column at each area's start row, widened to
            // merged ranges.
            if (AutoSetCheckBox.Checked)
            {
                var col = positions[0].Col;
                var sheet = positions[0].Sheet;

                foreach (var item in _randomItems)
                {
                    var mpos = CellUtils.GetMergeRangePostion(_cell, new CellPosition { Sheet = sheet, Col = col, Row = item.RandomArea.StartRow });
                    ClearPostionIfExists(mpos);
                    item.PassRateCellPosition = mpos;
                }
            }
            else
            {
                // Manual mode: selected cells on an area's start row become that area's pass rate
                // cell.
                foreach (var position in positions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == position.Row)
                        {
                            ClearPostionIfExists(position);
                            item.PassRateCellPosition = position;
                        }
                    }
                }
            }

            GridView1.Refresh();
        }

        //添加评定的相关操作
        private void AddSettingLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Every selected spreadsheet cell becomes one new setting, with the cell itself as the
            // formula holder.
            var area = CellUtils.GetSelectedArea(_cell);
            var positions = CellUtils.GetCellPositions(_cell, area);
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }

            //检查引用位置是否已被使用
            foreach (var pos in positions)
            {
                // The check covers the settings of every area, not just the current one, so a cell
                // can be a link cell for only one setting in the whole list.
                if (CollectionUtils.HasLength(_randomItems))
                {
                    foreach (var i in _randomItems)
                    {
                        if (i.Settings != null)
                        {
                            foreach (var setting in i.Settings)
                            {
                                if (pos.EqualPosition(setting.LinkPosition))
                                {
                                    throw new BizException("你选中的表格位置已被占用");
                                }
                            }
                        }
                    }
                }
            }

            // New settings go to GridView1's current row; without one there is no area to attach
            // them to.
            if (GridView1.CurrentRow == null)
            {
                throw new BizException("请先添加示例数区域");
            }
            RandomAreaItem selectItem = (RandomAreaItem)GridView1.CurrentRow.DataBoundItem;
            if (selectItem.Settings == null)
            {
                selectItem.Settings = new List<RandomSetting>();
            }

            var addList = new List<RandomSetting>();
            foreach (var pos in positions)
            {
                // Defaults: both bounds 0, overweight multiple 1.5, and both limit flags false
                // because they are left unset.
                var setting = new RandomSetting()
                {
                    AllowMaxValue = 0,
                    AllowMinValue = 0,
                    OverweightMultiples = 1.5,
                    LinkPosition = pos
                };
                selectItem.Settings.Add(setting);
                addList.Add(setting);
            }

            // Same ordering as GridView1_CellEnter: sheet, then row, then column of the link cell.
            selectItem.Settings.Sort((x, y) =>
            {
                if (x.LinkPosition.Sheet == y.LinkPosition.Sheet)
                {
                    if (x.LinkPosition.Row == y.LinkPosition.Row)
                    {
                        return x.LinkPosition.Col - y.LinkPosition.Col;
                    }
                    else
                    {
                        return x.LinkPosition.Row - y.LinkPosition.Row;
                    }
                }
                else
                {
                    return x.LinkPosition.Sheet - y.LinkPosition.Sheet;
                }
            });

            // Rebinding refreshes GridView2 with the newly added rows.
            GridView2.DataSource = null;
            if (selectItem.Settings.Count > 0)
            {
                GridView2.DataSource = selectItem.Settings;
            }

            // Clears the old selection so that only the added rows end up selected.
            foreach (DataGridViewCell cell in GridView2.SelectedCells)
            {
                cell.Selected = false;
            }

            foreach (DataGridViewRow row in GridView2.Rows)
            {
                var setting = (RandomSetting)row.DataBoundItem;

                // Matching is by reference against the new objects. The grid scrolls to each match
                // in turn, so the last matching row is the one left in view.
                foreach (var item in addList)
                {
                    if (setting == item)
                    {
                        row.Selected = true;
                        GridView2.FirstDisplayedScrollingRowIndex = row.Index;
                    }
                }
            }
        }

        //删除评定的相关操作
        private void DeleteSettingLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same as the Delete key and the context menu on GridView2.
            DeleteSetting();
        }


        //清除评定的相关操作
        private void RemoveRandomLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same as the Delete key and the context menu on GridView1: clears the selected result
            // cells or removes the selected areas.
            ClearSelect();
        }

        /// <summary>
        /// 添加示例数区域
        /// </summary>
        private void AddRandomButton_Click(object sender, EventArgs e)
        {
            // The whole spreadsheet selection becomes one sample area.
            CellArea selectedArea = CellUtils.GetSelectedArea(_cell);

            var positions = CellUtils.GetCellPositions(_cell, selectedArea);

            // An area that overlaps any existing area, on any side, is rejected.
            if (CollectionUtils.HasLength(_randomItems))
            {
                foreach (var item in _randomItems)
                {
                    if (CellUtils.CheckAreaOverlap(item.RandomArea, selectedArea))
                    {
                        throw new BizException("您选择的区域已设置过示例数了");
                    }
                }
            }

            // A new area starts with no settings and no result cells. Saving fails until at least
            // one setting is added to it.
            var rowItem = new RandomAreaItem() { RandomArea = selectedArea, Settings = null };

            _randomItems.Add(rowItem);
            // Keeps the list in the same order BindPingDing produces: sheet, start row, start
            // column.
            _randomItems.Sort((x, y) =>
            {
                if (x.RandomArea.Sheet == y.RandomArea.Sheet)
                {
                    if (x.RandomArea.StartRow == y.RandomArea.StartRow)
                    {
                        return x.RandomArea.StartCol - y.RandomArea.StartCol;
                    }
                    else
                    {
                        return x.RandomArea.StartRow - y.RandomArea.StartRow;
                    }
                }
                else
                {
                    return x.RandomArea.Sheet - y.RandomArea.Sheet;
                }
            });

            // Detach and rebind so GridView1 shows the grown list.
            GridView1.DataSource = null;
            if (CollectionUtils.HasLength(_randomItems))
            {
                GridView1.DataSource = _randomItems;
            }

            //取消选中所有
            foreach (DataGridViewCell cell in GridView1.SelectedCells)
            {
                cell.Selected = false;
            }

            // Finds the new area by reference, selects it and makes it the current row, so the
            // next added setting attaches to it.
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                var item = (RandomAreaItem)row.DataBoundItem;
                if (item == rowItem)
                {
                    row.Selected = true;
                    GridView1.CurrentCell = row.Cells[0];
                    if (rowItem.Settings != null && rowItem.Settings.Count > 0)
                    {
                        GridView2.DataSource = rowItem.Settings;
                    }

                    // Scrolls the new area into view.
                    GridView1.FirstDisplayedScrollingRowIndex = row.Index;
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Validation runs before anything in the spreadsheet changes. One area without
            // settings aborts the whole save and leaves the spreadsheet untouched.
            if (_randomItems != null)
            {
                foreach (var item in _randomItems)
                {
                    if (!CollectionUtils.HasLength(item.Settings))
                    {
                        string areaStr = string.Format("{0}{1}-{2}{3}",
                   CellUtils.GetExcelColumnName(item.RandomArea.StartCol),
                   item.RandomArea.StartRow,
                   CellUtils.GetExcelColumnName(item.RandomArea.EndCol),
                   item.RandomArea.EndRow);
                        throw new BizException(string.Format("示例数区域{0}未添加任何评定，请先添加评定", areaStr));
                    }
                }
            }

            //先清除旧的
            var curSheet = _cell.GetCurSheet();
            // First pass removes every multiple formula on the current sheet, together with the
            // three result variables of each area those formulas name. This lets areas and
            // settings deleted in the form disappear from the spreadsheet.
            var linkVarInfos = LinkUtils.GetCellLinkVarInfos(_cell);

            foreach (var varInfo in linkVarInfos)
            {
                //只获取当前页
                if (varInfo.Sheet != curSheet)
                {
                    continue;
                }

                var linkModel = LinkUtils.GetCellLinkModel(_cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (linkModel != null && CollectionUtils.HasLength(linkModel.Formula))
                {
                    // Formulas are collected first and removed after the loop, since the list
                    // cannot change while it is being enumerated. Formulas of other kinds stay on
                    // the cell.
                    var toDeleteFormulas = new List<string>();
                    foreach (var formulaStr in linkModel.Formula)
                    {
                        var m = Analyzer.AnalyzeModel(formulaStr);
                        if (m != null && m is MultiplePingDingModel)
                        {
                            toDeleteFormulas.Add(formulaStr);
                            var model = (MultiplePingDingModel)m;

                            var area = new CellArea()
                            {
                                StartCol = model.StartCol,
                                StartRow = model.StartRow,
                                EndCol = model.EndCol,
                                EndRow = model.EndRow,
                                Sheet = model.Sheet
                            };
                            // The variable names come from the area in the formula, so several
                            // formulas that name one area delete the same three names.
                            _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassRateVarName(area)));
                            _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassNumberVarName(area)));
                            _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetCheckNumberVarName(area)));
                        }
                    }

                    if (toDeleteFormulas.Count > 0)
                    {
                        foreach (var formula in toDeleteFormulas)
                        {
                            linkModel.Formula.Remove(formula);
                        }

                        // The cell's link model is written back without the removed formulas, and
                        // its background is reset. Cells that still hold a formula get their
                        // colour again in the second pass.
                        LinkUtils.SetLinkModel(_cell, varInfo.Position, linkModel);
                        CellUtils.SetBackgroundColor(_cell, varInfo.Position, CellColors.DefaultBackgroundColor);
                    }

                }
            }

            // Second pass writes one formula per setting onto its link cell, then defines the
            // result variables for the area.
            if (_randomItems != null)
            {
                foreach (var item in _randomItems)
                {
                    foreach (var setting in item.Settings)
                    {
                        // Bounds are stored in order whichever way they were typed. For example,
                        // minimum 5 and maximum 2 save as AllowMin 2 and AllowMax 5. The pass rate
                        // percent is always 80.
                        var formulaStr = new MultiplePingDingModel()
                        {
                            AllowMaxValue = Math.Max(setting.AllowMaxValue, setting.AllowMinValue),
                            AllowMinValue = Math.Min(setting.AllowMaxValue, setting.AllowMinValue),
                            LimitedMaxValue = setting.LimitedMaxValue,
                            LimitedMinValue = setting.LimitedMinValue,
                            OverweightMultiples = setting.OverweightMultiples,
                            PassRatePercent = 80,
                            Sheet = item.RandomArea.Sheet,
                            StartCol = item.RandomArea.StartCol,
                            StartRow = item.RandomArea.StartRow,
                            EndCol = item.RandomArea.EndCol,
                            EndRow = item.RandomArea.EndRow
                        }.SerializeFormula();

                        // The link cell may hold no model yet or a model without formulas; both
                        // are created here.
                        var linkModel = LinkUtils.GetCellLinkModel(_cell, setting.LinkPosition);

                        if (linkModel == null)
                        {
                            linkModel = new LinkModel();
                        }

                        if (linkModel.Formula == null)
                        {
                            linkModel.Formula = new List<String>();
                        }
                        // Identical formula text is added only once, so two settings with equal
                        // values on one link cell produce one formula.
                        if (!linkModel.Formula.Contains(formulaStr))
                        {
                            linkModel.Formula.Add(formulaStr);
                        }

                        // Writes the model back and marks the cell with the multiple-assessment
                        // background colour.
                        LinkUtils.SetLinkModel(_cell, setting.LinkPosition, linkModel);

                        //评定设置格设置背景
                        CellUtils.SetBackgroundColor(_cell, setting.LinkPosition, CellColors.MultiplePingdingCellBackgroundColor);
                    }

                    //应测数
                    if (item.CheckNumberCellPosition != null)
                    {
                        // Result variables are defined only for positions that are set. Names for
                        // cleared positions were already deleted in the first pass.
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetCheckNumberVarName(item.RandomArea), item.CheckNumberCellPosition);
                    }
                    //合格数
                    if (item.PassNumberCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassNumberVarName(item.RandomArea), item.PassNumberCellPosition);
                    }
                    //合格率
                    if (item.PassRateCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassRateVarName(item.RandomArea), item.PassRateCellPosition);
                    }
                }
            }
            // A chosen position defines the average pass rate variable there. With none chosen,
            // any existing variable of that name is removed.
            if (_averatePassRatePosition != null)
            {
                CellUtils.DefineCellVar(_cell, "平均合格率[]", _averatePassRatePosition);
            }
            else
            {
                var pos= CellUtils.GetCellPositionByCellVar(_cell, "平均合格率[]");
                if (pos != null)
                {
                    CellUtils.DeleteCellVar(_cell, pos);
                }
            }

            MessageBox.Show("保存成功");
        }

        /// <summary>
        /// Called from outside when the spreadsheet content changes; reloads from the cells and
        /// drops unsaved edits.
        /// </summary>
        public void CellChange()
        { 
            BindPingDing();
        }

        /// <summary>
        /// Called from outside when the current sheet changes, so the lists show the new sheet's
        /// formulas. Unsaved edits are lost here too.
        /// </summary>
        public void CellSheetChange()
        {
            BindPingDing(); 
        }

        public Random2SettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _cell = cell;
            // InitializeComponent creates the grids, so the grid settings below must come after
            // it.
            InitializeComponent();
            // HelpButton shows the title-bar help button; clicks on it are handled in
            // OnHelpButtonClicked.
            helpProvider1.SetShowHelp(this, true);
            HelpButton = true;
            // Without this, binding would add a column for every public property in addition to
            // the designer columns.
            GridView1.AutoGenerateColumns = false;
            GridView2.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Delete in GridView1 clears the selected result cells or removes the selected areas.
        /// </summary>
        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ClearSelect();
            }
        }

        /// <summary>
        /// Selects every cell in every column, so a following clear removes all areas and not only
        /// their result cells.
        /// </summary>
        private void SelectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GridView1.SelectAll();
            GridView1.Focus();
        }

        /// <summary>
        /// Delete in GridView2 removes the settings whose position cells are selected.
        /// </summary>
        private void GridView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSetting();
            }
        }

        private void GetAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Takes the first selected spreadsheet cell; the rest of the selection is ignored.
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            // Both an empty selection and a first position at row 1, column 1 are rejected with
            // the same message.
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (positions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }

            SetAveragePassRatePosition(positions[0]);
        }

        private void ClearAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clears only the field. The stored variable is deleted on the next save.
            SetAveragePassRatePosition(null);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form, which drops any unsaved edits; the key is still passed on to
            // the base handler.
            if (keyData == Keys.Escape)
            {
                Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // Opens this form's help page through the command sender.
            var cmd = new ShowHelpPageCommand(this, ShowHelpPageCommand.PageType.Random2SettingForm);
            _commandSender.Send(cmd);
            // Cancelling stops the default help-cursor mode that follows the help button.
            e.Cancel = true;
        }
    }
}
