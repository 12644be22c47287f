using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using WELMEREL.Cell;
using WELMEREL.Cell.Commands.Common;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 平均合格率设置：指定平均合格率所在的格（变量 平均合格率位置[0]）和参与平均的各合格率格
    /// （变量 合格率位置[0]1、合格率位置[0]2 …）。保存后立即按 UpdatePZHGLCommand 重算一次。
    /// </summary>
    public partial class HglSettingForm : Form
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private AxCell _cell;
        private CellPosition _averagePassRatePosition;
        private List<CellPosition> _passRatePositions;

        private static readonly string AveragePassRateVarName = CellVars.HGLVars.PZHGLWZ0;
        /// <summary>
        /// Numbered variables are this prefix followed by 1, 2, and so on. Saving deletes every
        /// variable whose name starts with this prefix.
        /// </summary>
        private static readonly string PassRateVarNamePrefix = $"{CellVars.HGLVars.HGLWZ}[0]";

        public HglSettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._cell = cell;
            InitializeComponent();
        }

        /// <summary>
        /// 从表格重新读取，未保存的修改丢弃
        /// </summary>
        public void CellChange()
        {
            BindPositions();
        }

        public void CellSheetChange()
        {
            BindPositions();
        }

        /// <summary>
        /// The list is rebuilt from the cell, so unsaved edits are lost. A null average position
        /// means that variable is not defined.
        /// </summary>
        private void BindPositions()
        {
            _averagePassRatePosition = CellUtils.GetCellPositionByCellVar(_cell, AveragePassRateVarName);
            _passRatePositions = CellUtils.GetCellPositionsByCellVarNamePrefix(_cell, PassRateVarNamePrefix);
            ShowPositions();
        }

        // 第1页以外的格加页号前缀，如 [第2页]C5
        private static string GetPositionText(CellPosition position)
        {
            return $"{(position.Sheet > 0 ? $"[第{position.Sheet + 1}页]" : string.Empty)}{CellUtils.GetExcelColumnName(position.Col)}{position.Row}";
        }

        private void ShowPositions()
        {
            AveragePassRatePositionTextBox.Text = _averagePassRatePosition == null ? null : GetPositionText(_averagePassRatePosition);
            PassRateListBox.Items.Clear();
            foreach (var position in _passRatePositions)
            {
                PassRateListBox.Items.Add(GetPositionText(position));
            }
        }

        private List<CellPosition> GetSelectPositions()
        {
            var selectPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            // A selection that starts at row 1, column 1 is treated as no selection.
            if (selectPositions.Count == 0 || (selectPositions[0].Row == 1 && selectPositions[0].Col == 1))
            {
                throw new BizException("请先选中表格位置");
            }
            return selectPositions;
        }

        private void HglSettingForm_Shown(object sender, EventArgs e)
        {
            BindPositions();
        }

        private void GetAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the first selected cell is used.
            _averagePassRatePosition = GetSelectPositions()[0];
            ShowPositions();
        }

        private void ClearAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _averagePassRatePosition = null;
            ShowPositions();
        }

        // 选中的格逐个加入，已在列表中的不重复加入
        private void AddPassRateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // List order becomes the variable numbering on save.
            foreach (var position in GetSelectPositions())
            {
                if (!_passRatePositions.Exists(m => m.EqualPosition(position)))
                {
                    _passRatePositions.Add(position);
                }
            }
            ShowPositions();
        }

        private void RemovePassRateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Removes from the highest selected index down, so earlier removals don't shift later
            // indices. List box rows match _passRatePositions one to one because ShowPositions
            // rebuilds them in order.
            for (var i = PassRateListBox.SelectedIndices.Count - 1; i >= 0; i--)
            {
                _passRatePositions.RemoveAt(PassRateListBox.SelectedIndices[i]);
            }
            ShowPositions();
        }

        // 变量按名称增删，同一格上的其他变量（如示例数的合格率变量）保留
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // All old variables are deleted before new ones are defined, so higher numbers don't
            // linger. For example, going from three cells to two would otherwise leave the third
            // variable behind.
            foreach (var varInfo in CellUtils.GetVarInfos(_cell))
            {
                if (varInfo.Name == AveragePassRateVarName || varInfo.Name.StartsWith(PassRateVarNamePrefix))
                {
                    _cell.DeleteVar(_cell.GetIndex(varInfo.Name));
                }
            }
            if (_averagePassRatePosition != null)
            {
                _cell.DefineCellVar(AveragePassRateVarName, _averagePassRatePosition.Col, _averagePassRatePosition.Row, _averagePassRatePosition.Sheet);
            }
            // Numbers run from 1 in list order with no gaps, so removing a middle entry renumbers
            // the ones after it.
            for (var i = 0; i < _passRatePositions.Count; i++)
            {
                var position = _passRatePositions[i];
                _cell.DefineCellVar($"{PassRateVarNamePrefix}{i + 1}", position.Col, position.Row, position.Sheet);
            }
            // Recalculation runs after the variables are redefined, so it reads the new positions.
            _commandSender.Send(new UpdatePZHGLCommand(_cell));
            MessageBox.Show(this, "保存成功");
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
