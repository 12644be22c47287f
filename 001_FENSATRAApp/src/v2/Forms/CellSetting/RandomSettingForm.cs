/*
 * Lets the user edit the SinglePingDingModel formulas of the current sheet in an AxCell
 * spreadsheet control. It also covers three optional helper cells for each formula, stored as
 * named cell variables, and one average-pass-rate cell. When the form is shown, the formulas are
 * read out of the link models of the sheet's cells. They become RandomItem rows in the in-memory
 * list _randomItems, which is bound to GridView1. Adding areas, editing values and assigning or
 * clearing helper cells change only that list. SaveButton_Click then writes the list back to the
 * sheet: it first strips every old formula, its variables and its colouring, and then writes each
 * item again. CellChange and CellSheetChange rebuild the list from the sheet, so any edits not yet
 * saved are dropped.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Link;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.Cell;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    public partial class RandomSettingForm : Form
    {
        /// <summary>
        /// Used only to send the help-page command when the title-bar help button is clicked.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// The spreadsheet control this form reads from and writes to; every sheet operation goes
        /// through it.
        /// </summary>
        private AxCell _cell;
        /// <summary>
        /// Working copy of the rows and the grid's data source. It stays null until
        /// BindSinglePingDing first runs, and it is written to the sheet only by SaveButton_Click.
        /// </summary>
        private List<RandomItem> _randomItems;
        /// <summary>
        /// Cell chosen to hold the average pass rate; null means none. On save, a null here deletes
        /// any existing variable for it.
        /// </summary>
        private CellPosition _averatePassRatePosition;
        public RandomSettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._cell = cell;
            InitializeComponent();

            // WinForms shows the title-bar help button only when the minimize and maximize boxes
            // are off, and the designer turns both off for this form.
            this.helpProvider1.SetShowHelp(this, true); this.HelpButton = true;
            // With auto-generation off, only the designer's columns appear. Columns without a
            // DataPropertyName (area and the three helper-cell columns) get their text solely from
            // GridView1_CellFormatting.
            this.GridView1.AutoGenerateColumns = false;
        }

        /// <summary>
        /// One grid row, describing one SinglePingDingModel formula. Its numeric and flag
        /// properties are bound to the editable columns by DataPropertyName.
        /// </summary>
        private class RandomItem
        {
            /// <summary>
            /// Cell whose link model stores the formula string. For new items it is the area's
            /// top-left cell.
            /// </summary>
            public CellPosition LinkPosition { get; set; }

            public CellArea RandomArea { get; set; }

            public double AllowMinValue { get; set; }

            public double AllowMaxValue { get; set; }

            public double OverweightMultiples { get; set; }

            public bool LimitedMinValue { get; set; }

            public bool LimitedMaxValue { get; set; }

            /// <summary>
            /// Helper-cell positions are optional. Null means no variable is defined, the grid
            /// shows "-", and save skips it.
            /// </summary>
            public CellPosition PassNumberCellPosition { get; set; }

            public CellPosition PassRateCellPosition { get; set; }

            public CellPosition CheckNumberCellPosition { get; set; }
        }

        /// <summary>
        /// Builds one RandomItem for every SinglePingDingModel formula found in the link models of
        /// cells on the given sheet. A single link cell holding several such formulas yields
        /// several items, each with the same LinkPosition. Formula strings that
        /// Analyzer.AnalyzeModel returns null for, or that parse to another model type, are
        /// skipped. Cells without a link model or with an empty formula list are skipped as well.
        /// </summary>
        private List<RandomItem> GetAllSinglePingDings(AxCell cell, int sheet)
        {
            var randomItems = new List<RandomItem>();
            var linkVarInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var linkVarInfo in linkVarInfos)
            {
                if (linkVarInfo.Sheet != sheet)
                    continue;

                var linkModel = LinkUtils.GetCellLinkModel(cell, linkVarInfo.Col, linkVarInfo.Row, linkVarInfo.Sheet);

                if (linkModel == null || !linkModel.Formula.HasLength())
                    continue;

                foreach (var formulaStr in linkModel.Formula)
                {
                    var formulaModel = Analyzer.AnalyzeModel(formulaStr);
                    if (formulaModel != null && formulaModel is SinglePingDingModel)
                    {
                        var singlePingDingModel = (SinglePingDingModel)formulaModel;

                        var randomItem = new RandomItem
                        {
                            LinkPosition = new CellPosition
                            {
                                Col = linkVarInfo.Col,
                                Row = linkVarInfo.Row,
                                Sheet = linkVarInfo.Sheet
                            },
                            RandomArea = new CellArea
                            {
                                StartCol = singlePingDingModel.StartCol,
                                StartRow = singlePingDingModel.StartRow,
                                EndCol = singlePingDingModel.EndCol,
                                EndRow = singlePingDingModel.EndRow,
                                Sheet = singlePingDingModel.Sheet
                            },
                            AllowMaxValue = singlePingDingModel.AllowMaxValue,
                            AllowMinValue = singlePingDingModel.AllowMinValue,
                            LimitedMaxValue = singlePingDingModel.LimitedMaxValue,
                            LimitedMinValue = singlePingDingModel.LimitedMinValue,
                            OverweightMultiples = singlePingDingModel.OverweightMultiples
                        };
                        // Helper cells are found by variable names derived from the area alone, so
                        // two formulas with identical areas would resolve to the same three cells.
                        randomItem.PassRateCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetPassRateVarName(randomItem.RandomArea));
                        randomItem.PassNumberCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetPassNumberVarName(randomItem.RandomArea));
                        randomItem.CheckNumberCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetCheckNumberVarName(randomItem.RandomArea));
                        randomItems.Add(randomItem);

                    }
                }
            }
            return randomItems;
        }
        /// <summary>
        /// Reloads _randomItems from the sheet currently shown in the control, replacing whatever
        /// list was there before, and rebinds the grid.
        /// </summary>
        private void BindSinglePingDing()
        {
            var sheet = _cell.GetCurSheet();

            // Unbinding first makes the grid drop rows that refer to the old list before it is
            // replaced.
            GridView1.DataSource = null;

            _randomItems = GetAllSinglePingDings(_cell, sheet);
            // Orders by sheet, then start row, then start column. For example, areas on one sheet
            // starting at (row 5, col 2), (row 3, col 9) and (row 3, col 1) sort as row 3 col 1,
            // row 3 col 9, row 5 col 2. AddRandom uses the same ordering.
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
            // Reassigning after null forces the grid to rebuild its rows from the list. An empty
            // list leaves the grid unbound and showing no rows.
            GridView1.DataSource = null;
            if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;
            }
        }

        /// <summary>
        /// All three helper-cell columns and their assign controls follow the checkbox together.
        /// Hiding them keeps the stored positions, and save still writes them.
        /// </summary>
        private void UpdateGridViewUIState()
        {
            GridView_PassNumber.Visible = ShowPassNumberCheckBox.Checked;
            GridView_PassRate.Visible = ShowPassNumberCheckBox.Checked;
            GridView_CheckNumber.Visible = ShowPassNumberCheckBox.Checked;
            SetCheckNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            SetPassNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            SetPassRateCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            AutoSetCheckBox.Visible = ShowPassNumberCheckBox.Checked;
        }

        /// <summary>
        /// Releases a sheet cell from any helper role in any item before it is given a new role, so
        /// the same cell is not left assigned in two places. A null or empty list returns at once.
        /// </summary>
        private void ClearPostionIfExists(CellPosition position)
        {
            if (!_randomItems.HasLength())
                return;

            foreach (var item in _randomItems)
            {
                if (position.EqualPosition(item.CheckNumberCellPosition))
                {
                    item.CheckNumberCellPosition = null;
                }
                if (position.EqualPosition(item.PassNumberCellPosition))
                {
                    item.PassNumberCellPosition = null;
                }
                if (position.EqualPosition(item.PassRateCellPosition))
                {
                    item.PassRateCellPosition = null;
                }
            }
        }

        /// <summary>
        /// Acts on the grid's selected cells. A cell in a helper column clears that one role of its
        /// row's item. A cell in the area column marks the whole item for removal, and a row with
        /// several selected area cells is collected once. Cells in the value or flag columns are
        /// ignored. Nothing is written to the sheet until save.
        /// </summary>
        private void ClearSelected()
        {
            if (GridView1.SelectedCells.Count == 0)
                return;

            var removeItems = new List<RandomItem>();
            foreach (DataGridViewCell selectCell in GridView1.SelectedCells)
            {
                var row = selectCell.OwningRow;

                var randomItem = (RandomItem)row.DataBoundItem;
                //清除范围内的数据
                if (selectCell.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
                {
                    randomItem.CheckNumberCellPosition = null;
                }
                else if (selectCell.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
                {
                    randomItem.PassNumberCellPosition = null;
                }
                else if (selectCell.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
                {
                    randomItem.PassRateCellPosition = null;
                }
                else if (selectCell.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
                {
                    //清楚示例数区域数据
                    if (!removeItems.Contains(randomItem))
                    {
                        removeItems.Add(randomItem);
                    }
                }
            }
            // Removing items changes the row count, so the grid is unbound and then rebound. When
            // only roles were cleared, the Refresh below is enough, because CellFormatting
            // recomputes the displayed text.
            if (removeItems.Count > 0)
            {
                GridView1.DataSource = null;
                foreach (var removeItem in removeItems)
                {
                    _randomItems.Remove(removeItem);
                }
                if (_randomItems.Count > 0)
                {
                    GridView1.DataSource = _randomItems;
                }
            }
            GridView1.Refresh();
        }


        /// <summary>
        /// Sets or clears the average-pass-rate cell and its read-only text box. The box shows
        /// column name plus row, with no sheet prefix.
        /// </summary>
        private void SetAveragePassRatePosition(CellPosition position)
        {
            if (position != null)
            {
                _averatePassRatePosition = position;
                AveragePassRatePositionTextBox.Text = $"{CellUtils.GetExcelColumnName(_averatePassRatePosition.Col)}{_averatePassRatePosition.Row}";
            }
            else
            {
                _averatePassRatePosition = null;
                AveragePassRatePositionTextBox.Text = null;
            }
        }
        /// <summary>
        /// Loads rows and applies visibility first. The checkbox is then ticked only if some item
        /// already has at least one helper cell, which fires CheckedChanged and reapplies
        /// visibility.
        /// </summary>
        private void RandomSettingForm_Shown(object sender, EventArgs e)
        {
            BindSinglePingDing();
            UpdateGridViewUIState();
            bool existsMeasureOrPassPosition = false;
            if (_randomItems != null)
            {
                foreach (var randomItem in _randomItems)
                {
                    if (randomItem.CheckNumberCellPosition != null || randomItem.PassNumberCellPosition != null || randomItem.PassRateCellPosition != null)
                    {
                        existsMeasureOrPassPosition = true;
                        break;
                    }
                }
            }
            ShowPassNumberCheckBox.Checked = existsMeasureOrPassPosition;
            // Reads back the cell that SaveButton_Click defines under the same fixed variable
            // name. When no such variable exists the result is null and the box is cleared.
            SetAveragePassRatePosition(CellUtils.GetCellPositionByCellVar(_cell, "平均合格率[]"));
        }

        /// <summary>
        /// Produces display text for the columns that have no bound property. Header rows and rows
        /// without a bound item are ignored.
        /// </summary>
        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var randomItem = (RandomItem)row.DataBoundItem;

            if (randomItem == null)
                return;

            if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
            {
                var value = $"{CellUtils.GetExcelColumnName(randomItem.RandomArea.StartCol)}{randomItem.RandomArea.StartRow}-{CellUtils.GetExcelColumnName(randomItem.RandomArea.EndCol)}{randomItem.RandomArea.EndRow}";
                // Sheets are zero-based but shown one-based, and sheet 0 gets no prefix. An area
                // on sheet 1 is therefore shown as "[第2页]" followed by "start-end", where each end
                // is a column name plus row number.
                if (randomItem.RandomArea.Sheet > 0)
                {
                    value = $"[第{randomItem.RandomArea.Sheet + 1}页]" + value;
                }
                e.Value = value;
            }
            // The three helper columns share one rule: "-" when unset, otherwise column name plus
            // row, with the same sheet prefix as the area column when the sheet is above 0.
            if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var position = randomItem.CheckNumberCellPosition;
                var cellPostion = position != null ? $"{CellUtils.GetExcelColumnName(position.Col)}{position.Row}" : "-";
                if (position != null && position.Sheet > 0)
                {
                    cellPostion = $"[第{position.Sheet + 1}页]" + cellPostion;
                }
                e.Value = cellPostion;
            }
            if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var position = randomItem.PassRateCellPosition;
                var cellPostion = position != null ? $"{CellUtils.GetExcelColumnName(position.Col)}{position.Row}" : "-";
                if (position != null && position.Sheet > 0)
                {
                    cellPostion = $"[第{position.Sheet + 1}页]" + cellPostion;
                }
                e.Value = cellPostion;
            }
            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var position = randomItem.PassNumberCellPosition;
                var cellPostion = position != null ? $"{CellUtils.GetExcelColumnName(position.Col)}{position.Row}" : "-";
                if (position != null && position.Sheet > 0)
                {
                    cellPostion = $"[第{position.Sheet + 1}页]" + cellPostion;
                }
                e.Value = cellPostion;
            }

        }

        /// <summary>
        /// Clicking a helper cell or area in the grid moves the spreadsheet to that position and
        /// selects it there. Focus then goes back to the grid so keyboard actions such as Delete
        /// still reach it. An unset helper cell does nothing.
        /// </summary>
        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var randomItem = (RandomItem)row.DataBoundItem;

            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var position = randomItem.PassNumberCellPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                    GridView1.Focus();
                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var position = randomItem.CheckNumberCellPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                    GridView1.Focus();
                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var position = randomItem.PassRateCellPosition;
                if (position != null)
                {
                    CellUtils.Goto(_cell, position);
                    CellUtils.SelectRange(_cell, position);
                    GridView1.Focus();
                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
            {
                // For an area, the control scrolls to its first position and the whole rectangle
                // is selected.
                CellUtils.Goto(_cell, randomItem.RandomArea.GetFistPosition());
                CellUtils.SelectRange(_cell, randomItem.RandomArea);
                GridView1.Focus();
            }
        }

        /// <summary>
        /// A right-click on an area or helper cell opens the clear menu. When the clicked cell is
        /// already in the selection, the multi-cell selection is kept, so the menu clears all of
        /// it. Otherwise the selection is replaced by that single cell.
        /// </summary>
        private void GridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var gridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                var row = gridView.Rows[e.RowIndex];
                var measureColumns = new List<int> { row.Cells[GridView_CheckNumber.Name].ColumnIndex,
                    row.Cells[GridView_PassNumber.Name].ColumnIndex,
                    row.Cells[GridView_PassRate.Name].ColumnIndex
                };
                if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex || measureColumns.Contains(e.ColumnIndex))
                {
                    var clickCell = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (!gridView.SelectedCells.Contains(clickCell))
                    {
                        foreach (DataGridViewCell rowCell in gridView.SelectedCells)
                        {
                            rowCell.Selected = false;
                        }
                        clickCell.Selected = true;
                    }
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// Blocks the menu when nothing is selected, since Menu_Clear would act on an empty
        /// selection.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
            {
                e.Cancel = true;
            }
        }
        private void ShowPassNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            UpdateGridViewUIState();
        }

        /// <summary>
        /// Adds the item, re-sorts and rebinds the list in the same order as BindSinglePingDing,
        /// then clears the selection. After that it selects the new row and scrolls to it,
        /// comparing rows by reference.
        /// </summary>
        private void AddRandom(RandomItem newRandomItem)
        {
            _randomItems.Add(newRandomItem);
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
            GridView1.DataSource = null;
            if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;
            }
            foreach (DataGridViewCell selectCell in GridView1.SelectedCells)
            {
                selectCell.Selected = false;
            }
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                var item = (RandomItem)row.DataBoundItem;
                if (item == newRandomItem)
                {
                    row.Selected = true;
                    GridView1.FirstDisplayedScrollingRowIndex = row.Index;
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// Turns the current spreadsheet selection into a new item. The new area is rejected with a
        /// BizException if it overlaps any existing area in the list.
        /// </summary>
        private void AddRandomButton_Click(object sender, EventArgs e)
        {
            var selectedArea = CellUtils.GetSelectedArea(_cell);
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

            // New items start with both bounds at 0, both limit flags off and a multiple of 1.5.
            // The formula is anchored in the area's top-left cell.
            var newRandomItem = new RandomItem()
            {
                RandomArea = selectedArea,
                AllowMinValue = 0,
                AllowMaxValue = 0,
                LimitedMinValue = false,
                LimitedMaxValue = false,
                OverweightMultiples = 1.5,
                LinkPosition = new CellPosition
                {
                    Sheet = selectedArea.Sheet,
                    Col = selectedArea.StartCol,
                    Row = selectedArea.StartRow
                }
            };
            AddRandom(newRandomItem);


        }

        /// <summary>
        /// Only the two bound value columns and the multiple column are checked. Text that
        /// double.TryParse rejects cancels the edit, keeps focus in the cell and shows a message.
        /// The checkbox columns are not checked.
        /// </summary>
        private void GridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == -1)
                return;

            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            if (e.ColumnIndex == row.Cells[GridView_AllowMaxValue.Name].ColumnIndex || e.ColumnIndex == row.Cells[GridView_AllowMinValue.Name].ColumnIndex || e.ColumnIndex == row.Cells[GridView_OverweightMultiples.Name].ColumnIndex)
            {
                if (!double.TryParse(e.FormattedValue.ToString(), out var result))
                {
                    e.Cancel = true;
                    MessageBox.Show("请输入数字");
                    return;
                }
            }
        }
        /// <summary>
        /// Writes the list back in two passes. First every SinglePingDingModel formula in link
        /// cells of the current sheet is removed. For each one, its three helper variables are
        /// deleted and its area's background colour is reset. Then each item's formula, colour and
        /// helper variables are written again. The first pass ensures that edited and deleted items
        /// leave no old formula strings behind.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            var sheet = _cell.GetCurSheet();
            var linkVarInfos = LinkUtils.GetCellLinkVarInfos(_cell);
            foreach (var linkVarInfo in linkVarInfos)
            {
                if (linkVarInfo.Sheet != sheet)
                    continue;

                var linkModel = LinkUtils.GetCellLinkModel(_cell, linkVarInfo.Col, linkVarInfo.Row, linkVarInfo.Sheet);

                if (linkModel == null || !linkModel.Formula.HasLength())
                    continue;
                // Matching strings are collected and removed after the loop, because removing from
                // linkModel.Formula while iterating it would throw.
                var removeFormulas = new List<string>();
                foreach (var formulaStr in linkModel.Formula)
                {
                    var formulaModel = Analyzer.AnalyzeModel(formulaStr);
                    if (formulaModel != null && formulaModel is SinglePingDingModel)
                    {
                        removeFormulas.Add(formulaStr);
                        var sinPingDingModel = (SinglePingDingModel)formulaModel;
                        var cellArea = new CellArea
                        {
                            StartCol = sinPingDingModel.StartCol,
                            StartRow = sinPingDingModel.StartRow,
                            EndCol = sinPingDingModel.EndCol,
                            EndRow = sinPingDingModel.EndRow,
                            Sheet = sinPingDingModel.Sheet
                        };
                        // The helper variable names are rebuilt from the old formula's area, so
                        // they are deleted even when the grid has since changed or dropped that
                        // item.
                        _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassRateVarName(cellArea)));
                        _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassNumberVarName(cellArea)));
                        _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetCheckNumberVarName(cellArea)));

                        var sinPingDingModel1 = (SinglePingDingModel)formulaModel;
                        var cellPositions = CellUtils.GetCellPositions(_cell, new CellArea
                        {
                            Sheet = sinPingDingModel1.Sheet,
                            StartCol = sinPingDingModel1.StartCol,
                            StartRow = sinPingDingModel1.StartRow,
                            EndCol = sinPingDingModel1.EndCol,
                            EndRow = sinPingDingModel1.EndRow
                        });
                        foreach (var cellPosition in cellPositions)
                        {
                            CellUtils.SetBackgroundColor(_cell, cellPosition, CellColors.DefaultBackgroundColor);
                        }
                    }
                }
                if (removeFormulas.Count > 0)
                {
                    foreach (var removeItem in removeFormulas)
                    {
                        linkModel.Formula.Remove(removeItem);
                    }
                    // The link model is written back only when something was removed from it.
                    // Other kinds of formula in the same cell are kept.
                    LinkUtils.SetLinkModel(_cell, linkVarInfo.Position, linkModel);
                }

            }

            if (_randomItems != null)
            {
                foreach (var item in _randomItems)
                {
                    // Bounds are stored in order whatever the user typed: grid min 10 and max 5
                    // are saved as AllowMinValue 5 and AllowMaxValue 10. PassRatePercent is always
                    // written as 80 and is not taken from the grid.
                    var formula = new SinglePingDingModel
                    {
                        AllowMaxValue = Math.Max(item.AllowMaxValue, item.AllowMinValue),
                        AllowMinValue = Math.Min(item.AllowMaxValue, item.AllowMinValue),
                        LimitedMaxValue = item.LimitedMaxValue,
                        LimitedMinValue = item.LimitedMinValue,
                        OverweightMultiples = item.OverweightMultiples,
                        PassRatePercent = 80,
                        Sheet = item.RandomArea.Sheet,
                        StartCol = item.RandomArea.StartCol,
                        StartRow = item.RandomArea.StartRow,
                        EndCol = item.RandomArea.EndCol,
                        EndRow = item.RandomArea.EndRow
                    }.SerializeFormula();
                    // A link cell without a model gets a new one. The Contains check stops the
                    // same serialized formula from being added twice when several items share a
                    // link cell.
                    var linkModel = LinkUtils.GetCellLinkModel(_cell, item.LinkPosition) ?? new LinkModel();
                    if (linkModel.Formula == null)
                    {
                        linkModel.Formula = new List<string>();
                    }
                    if (!linkModel.Formula.Contains(formula))
                    {
                        linkModel.Formula.Add(formula);
                    }
                    LinkUtils.SetLinkModel(_cell, item.LinkPosition, linkModel);

                    var cellPositions = CellUtils.GetCellPositions(_cell, new CellArea
                    {
                        Sheet = item.RandomArea.Sheet,
                        StartCol = item.RandomArea.StartCol,
                        StartRow = item.RandomArea.StartRow,
                        EndCol = item.RandomArea.EndCol,
                        EndRow = item.RandomArea.EndRow
                    });
                    foreach (var cellPosition in cellPositions)
                    {
                        CellUtils.SetBackgroundColor(_cell, cellPosition, CellColors.SinglePingDingBackgroundColor);
                    }

                    // Only helper roles that are set get a variable. Unset ones already lost
                    // theirs in the first pass, because names are derived from the area.
                    if (item.CheckNumberCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetCheckNumberVarName(item.RandomArea), item.CheckNumberCellPosition);
                    }
                    if (item.PassNumberCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassNumberVarName(item.RandomArea), item.PassNumberCellPosition);
                    }
                    if (item.PassRateCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassRateVarName(item.RandomArea), item.PassRateCellPosition);
                    }
                }
            }
            // When no average-pass-rate cell is chosen, any existing variable with that name is
            // deleted, so clearing it in the form and saving removes it from the sheet.
            if (_averatePassRatePosition != null)
            {
                CellUtils.DefineCellVar(_cell, "平均合格率[]", _averatePassRatePosition);
            }
            else
            {
                var averatePassRatePosition = CellUtils.GetCellPositionByCellVar(_cell, "平均合格率[]");
                if (averatePassRatePosition != null)
                {
                    CellUtils.DeleteCellVar(_cell, averatePassRatePosition);
                }
            }

            MessageBox.Show("保存成功");
        }

        private void Menu_Clear_Click(object sender, EventArgs e)
        {
            ClearSelected();
        }
        /// <summary>
        /// Called from outside the form. Both entry points rebuild the list from the sheet and
        /// discard any unsaved edits.
        /// </summary>
        public void CellChange()
        {
            BindSinglePingDing();
        }
        public void CellSheetChange()
        {
            BindSinglePingDing();
        }

        /// <summary>
        /// Assigns the check-number helper cell from the spreadsheet selection. This handler and
        /// the pass-number and pass-rate ones differ only in the property they set. It does nothing
        /// unless at least one grid cell is selected.
        /// </summary>
        private void SetCheckNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
                return;

            if (!CollectionUtils.HasLength(_randomItems))
            {
                throw new BizException("请先添加示例数区域");
            }
            // A selection whose first position is row 1, column 1 is refused with a BizException.
            var selectPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (selectPositions.Count > 0 && selectPositions[0].Row == 1 && selectPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            // In "same column" mode, only the column and sheet of the first selected position are
            // used. Each item then gets the cell in that column on the item's own start row, as
            // returned by GetMergeRangePostion. For example, selecting column 8 with items
            // starting on rows 3 and 6 assigns (8,3) and (8,6).
            if (AutoSetCheckBox.Checked)
            {
                var column = selectPositions[0].Col;
                var sheet = selectPositions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var cellPosition = CellUtils.GetMergeRangePostion(_cell, new CellPosition
                    {
                        Sheet = sheet,
                        Col = column,
                        Row = item.RandomArea.StartRow
                    });
                    ClearPostionIfExists(cellPosition);
                    item.CheckNumberCellPosition = cellPosition;
                }
            }
            else
            {
                // Otherwise each selected position goes to every item whose area starts on that
                // position's row, and items on rows not covered by the selection keep their old
                // cell. The position is first released from any other role via
                // ClearPostionIfExists.
                foreach (var selectPosition in selectPositions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == selectPosition.Row)
                        {
                            ClearPostionIfExists(selectPosition);
                            item.CheckNumberCellPosition = selectPosition;
                        }
                    }
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// Same flow as SetCheckNumberCellLinkLabel_LinkClicked, but it sets
        /// PassNumberCellPosition.
        /// </summary>
        private void SetPassNumbeCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
                return;

            if (!CollectionUtils.HasLength(_randomItems))
            {
                throw new BizException("请先添加示例数区域");
            }
            var selectPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (selectPositions.Count > 0 && selectPositions[0].Row == 1 && selectPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (AutoSetCheckBox.Checked)
            {
                var column = selectPositions[0].Col;
                var sheet = selectPositions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var cellPosition = CellUtils.GetMergeRangePostion(_cell, new CellPosition
                    {
                        Sheet = sheet,
                        Col = column,
                        Row = item.RandomArea.StartRow
                    });
                    ClearPostionIfExists(cellPosition);
                    item.PassNumberCellPosition = cellPosition;
                }
            }
            else
            {
                foreach (var selectPosition in selectPositions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == selectPosition.Row)
                        {
                            ClearPostionIfExists(selectPosition);
                            item.PassNumberCellPosition = selectPosition;
                        }
                    }
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// Same flow as SetCheckNumberCellLinkLabel_LinkClicked, but it sets PassRateCellPosition.
        /// </summary>
        private void SetPassRateCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
                return;

            if (!CollectionUtils.HasLength(_randomItems))
            {
                throw new BizException("请先添加示例数区域");
            }
            var selectPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (selectPositions.Count > 0 && selectPositions[0].Row == 1 && selectPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (AutoSetCheckBox.Checked)
            {
                var column = selectPositions[0].Col;
                var sheet = selectPositions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var cellPosition = CellUtils.GetMergeRangePostion(_cell, new CellPosition
                    {
                        Sheet = sheet,
                        Col = column,
                        Row = item.RandomArea.StartRow
                    });
                    ClearPostionIfExists(cellPosition);
                    item.PassRateCellPosition = cellPosition;
                }
            }
            else
            {
                foreach (var selectPosition in selectPositions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == selectPosition.Row)
                        {
                            ClearPostionIfExists(selectPosition);
                            item.PassRateCellPosition = selectPosition;
                        }
                    }
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// Focus goes to the grid so that the Delete key and the menu act on the new selection.
        /// </summary>
        private void SelectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GridView1.SelectAll();
            GridView1.Focus();
        }

        private void ClearLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClearSelected();
        }

        /// <summary>
        /// Delete clears selected helper cells or removes selected areas, the same as the clear
        /// menu and link.
        /// </summary>
        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ClearSelected();
            }
        }

        /// <summary>
        /// Takes the first position of the current spreadsheet selection as the average-pass-rate
        /// cell. It is kept only in memory until save. A selection starting at row 1, column 1, or
        /// one with no positions, raises the same BizException.
        /// </summary>
        private void GetAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var selectPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (selectPositions.Count > 0 && selectPositions[0].Row == 1 && selectPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetAveragePassRatePosition(selectPositions[0]);
        }

        private void ClearAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetAveragePassRatePosition(null);
        }
        /// <summary>
        /// Esc closes the form from any focused control. Unsaved changes in the list are lost.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 检查输入的按键是否是 Esc 键
            if (keyData == Keys.Escape)
            {
                this.Close();
            }

            // 确保其他按键的默认处理仍然继续
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows this form's help page through the command bus. Cancelling keeps WinForms from
        /// switching to its own help-cursor mode.
        /// </summary>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            this._commandSender.Send(new ShowHelpPageCommand(this, ShowHelpPageCommand.PageType.示例数));
            e.Cancel = true;
        }
    }
}
