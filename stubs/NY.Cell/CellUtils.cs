// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.CellUtils): written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell.Model;
using NY.Cell.Models;

namespace NY.Cell
{
    /// <summary>
    /// Cell 控件的常用操作。坐标顺序为（列、行、工作表），工作表从0开始，第0行/第0列是标签。
    /// </summary>
    public static partial class CellUtils
    {
        private static Control _uiControl;

        /// <summary>
        /// 相邻单元格的方向
        /// </summary>
        public enum NextPositionDirection
        {
            Left,
            Right,
            Up,
            Down,
        }

        #region 创建与内容

        /// <summary>
        /// 记录界面线程所在的控件，CreateHideCell 经它在界面线程上创建控件
        /// </summary>
        public static void SetUIControl(Control uiControl)
        {
            _uiControl = uiControl;
        }

        /// <summary>
        /// 创建不显示的 Cell 控件并载入内容（null 为空白表格）
        /// </summary>
        public static AxCell CreateCell(byte[] content = null)
        {
            var cell = new AxCell();
            SetContent(cell, content);
            return cell;
        }

        /// <summary>
        /// 在界面线程上创建不显示的 Cell 控件
        /// </summary>
        public static AxCell CreateHideCell(byte[] content = null)
        {
            if (_uiControl != null && _uiControl.InvokeRequired)
            {
                return (AxCell)_uiControl.Invoke(new Func<AxCell>(() => CreateCell(content)));
            }
            return CreateCell(content);
        }

        /// <summary>
        /// 整个表格（工作表、格式、合并、图片、变量）的内容
        /// </summary>
        public static byte[] GetContent(AxCell cell)
        {
            return cell.SaveToBuffer();
        }

        /// <summary>
        /// 替换整个表格；null 为空白表格
        /// </summary>
        public static void SetContent(AxCell cell, byte[] content)
        {
            if (content == null)
            {
                cell.ResetContent();
            }
            else
            {
                cell.ReadFromBuffer(content);
            }
        }

        public static byte[] GetBlankCellContent()
        {
            using (var cell = CreateCell())
            {
                return GetContent(cell);
            }
        }

        /// <summary>
        /// 导入 Excel(.xls) 文件，返回表格内容
        /// </summary>
        public static byte[] GetExcelCellContent(string xlsPath)
        {
            using (var cell = CreateCell())
            {
                cell.ImportExcelFile(xlsPath);
                return GetContent(cell);
            }
        }

        /// <summary>
        /// 正式控件在此登记授权；替身控件不需要授权，所以什么也不做
        /// </summary>
        public static void Register(AxCell cell)
        {
        }

        #endregion

        #region 单元格的值

        public static string GetCellString(AxCell cell, CellPosition position)
        {
            return cell.GetCellString(position.Col, position.Row, position.Sheet);
        }

        /// <summary>
        /// 显示的文本（数字按格式显示）
        /// </summary>
        public static string GetCellString2(AxCell cell, CellPosition position)
        {
            return cell.GetCellString2(position.Col, position.Row, position.Sheet);
        }

        /// <summary>
        /// 显示的文本转为整数，不是整数时为 null
        /// </summary>
        public static int? GetCellInt2(AxCell cell, CellPosition position)
        {
            int value;
            return int.TryParse(GetCellString2(cell, position).Trim(), out value) ? value : (int?)null;
        }

        public static void SetCellString(AxCell cell, CellPosition position, string text)
        {
            cell.SetCellString(position.Col, position.Row, position.Sheet, text);
        }

        public static CellType GetCellType(AxCell cell, int col, int row, int sheet)
        {
            return cell.GetCellType(col, row, sheet) == (int)CellType.Judge ? CellType.Judge : CellType.Natural;
        }

        /// <summary>
        /// 检查框是否勾选
        /// </summary>
        /// <summary>
        /// 格值是否为勾选值 1（不看格类型：多组评定在普通格中读取）
        /// </summary>
        public static bool GetCheckStatus(AxCell cell, int col, int row, int sheet)
        {
            return cell.GetCellDouble(col, row, sheet) == 1;
        }

        /// <summary>
        /// 检查框是否勾选
        /// </summary>
        public static bool GetCheckStatus2(AxCell cell, int col, int row, int sheet)
        {
            return GetCellType(cell, col, row, sheet) == CellType.Judge && GetCheckStatus(cell, col, row, sheet);
        }

        /// <summary>
        /// 输入类型（注意参数顺序：工作表在前）
        /// </summary>
        public static InputType GetInputType(AxCell cell, int sheet, int col, int row)
        {
            if (GetCellType(cell, col, row, sheet) == CellType.Judge)
            {
                return InputType.CheckBox;
            }
            return (InputType)cell.GetCellInput(col, row, sheet);
        }

        public static InputType GetCurrentCellInputType(AxCell cell)
        {
            return GetInputType(cell, cell.GetCurSheet(), cell.GetCurrentCol(), cell.GetCurrentRow());
        }

        public static void SelectedCellsSetInputType(AxCell cell, InputType type)
        {
            foreach (var position in GetCellPositions(cell, GetSelectedArea(cell)))
            {
                cell.SetCellInput(position.Col, position.Row, position.Sheet, (int)type);
            }
        }

        #endregion

        #region 变量

        /// <summary>
        /// 单元格变量的位置，没有时为 null
        /// </summary>
        public static CellPosition GetCellPositionByCellVar(AxCell cell, string varName)
        {
            int col = 0, row = 0, sheet = 0;
            if (!cell.GetCellVar(varName, ref col, ref row, ref sheet))
            {
                return null;
            }
            return new CellPosition { Col = col, Row = row, Sheet = sheet };
        }

        /// <summary>
        /// 区域变量的区域，没有时为 null
        /// </summary>
        public static CellArea GetAreaVarArea(AxCell cell, string varName)
        {
            int startCol = 0, startRow = 0, endCol = 0, endRow = 0, sheet = 0;
            if (!cell.GetAreaVar(varName, ref startCol, ref startRow, ref endCol, ref endRow, ref sheet))
            {
                return null;
            }
            return new CellArea { Sheet = sheet, StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        public static string GetCellStringByCellVar(AxCell cell, string varName)
        {
            var position = GetCellPositionByCellVar(cell, varName);
            return position == null ? null : GetCellString(cell, position);
        }

        public static void SetCellStringByCellVar(AxCell cell, string varName, string text)
        {
            var position = GetCellPositionByCellVar(cell, varName);
            if (position != null)
            {
                SetCellString(cell, position, text);
            }
        }

        public static List<CellPosition> GetCellPositionsByCellVarNamePrefix(AxCell cell, string prefix)
        {
            var positions = new List<CellPosition>();
            foreach (var varInfo in GetVarInfos(cell))
            {
                if (varInfo.Type == VarType.Cell && varInfo.Name.StartsWith(prefix))
                {
                    positions.Add(GetCellPositionByCellVar(cell, varInfo.Name));
                }
            }
            return positions;
        }

        /// <summary>
        /// 定义单元格变量；同名变量原位替换，该单元格原有的其他变量被删除
        /// </summary>
        public static void DefineCellVar(AxCell cell, string varName, CellPosition position)
        {
            var oldName = cell.FindCellVar(position.Col, position.Row, position.Sheet);
            if (oldName != varName)
            {
                cell.DeleteVar(cell.GetIndex(oldName));
            }
            cell.DefineCellVar(varName, position.Col, position.Row, position.Sheet);
        }

        /// <summary>
        /// 定义区域变量；同名变量原位替换
        /// </summary>
        public static void DefineAreaVar(AxCell cell, string varName, CellArea area)
        {
            cell.DefineAreaVar(varName, area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet);
        }

        public static void DeleteCellVar(AxCell cell, CellPosition position)
        {
            cell.DeleteVar(cell.GetIndex(cell.FindCellVar(position.Col, position.Row, position.Sheet)));
        }

        public static void DeleteAllVar(AxCell cell)
        {
            for (var i = cell.GetVarCount() - 1; i >= 0; i--)
            {
                cell.DeleteVar(i);
            }
        }

        public static List<VarInfo> GetVarInfos(AxCell cell)
        {
            var varInfos = new List<VarInfo>();
            for (var i = 0; i < cell.GetVarCount(); i++)
            {
                string name = null;
                var type = 0;
                if (cell.EnumVar(i, ref name, ref type))
                {
                    varInfos.Add(new VarInfo { Name = name, Type = (VarType)type });
                }
            }
            return varInfos;
        }

        public static string GetCellVarName(AxCell cell, CellPosition position)
        {
            return cell.FindCellVar(position.Col, position.Row, position.Sheet);
        }

        public static string GetStringVarContent(AxCell cell, string name)
        {
            string value = null;
            return cell.GetStringVar(name, ref value) ? value : null;
        }

        /// <summary>
        /// 表格“下一表单”按钮的功能号（字符串变量 NextFormButtonExecuteFunctionId），没有时为 null
        /// </summary>
        public static int? GetNextFormButtonExecuteFunctionId(AxCell cell)
        {
            return int.TryParse(GetStringVarContent(cell, "NextFormButtonExecuteFunctionId"), out var id) ? id : (int?)null;
        }

        /// <summary>
        /// 该按钮的参数（字符串变量 NextFormButtonExecuteFunctionIdParameter，逗号分隔），没有时为 null
        /// </summary>
        public static string[] GetNextFormButtonExecuteFunctionIdParameter(AxCell cell)
        {
            return GetStringVarContent(cell, "NextFormButtonExecuteFunctionIdParameter")?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 保存的单元格 GUID 转为位置；空时为 null
        /// </summary>
        public static SubInfoPosition FindCellByGUID(string cellGuid)
        {
            return string.IsNullOrEmpty(cellGuid) ? null : new SubInfoPosition { ByInnerId = cellGuid };
        }

        /// <summary>
        /// 该位置上以 prefix 开头的单元格变量名，去掉前缀即 GUID；没有时为 null
        /// </summary>
        public static SubInfoPosition FindCellByGUID(AxCell cell, CellPosition position, string prefix)
        {
            var name = GetCellVarName(cell, position);
            return name != null && name.StartsWith(prefix) ? FindCellByGUID(name.Substring(prefix.Length)) : null;
        }

        #endregion

        #region 区域、选择、合并、定位

        /// <summary>
        /// 当前工作表上选中的区域
        /// </summary>
        public static CellArea GetSelectedArea(AxCell cell)
        {
            int startCol = 0, startRow = 0, endCol = 0, endRow = 0;
            cell.GetSelectRange(ref startCol, ref startRow, ref endCol, ref endRow);
            return new CellArea { Sheet = cell.GetCurSheet(), StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        /// <summary>
        /// 区域内的单元格，逐行从左到右；合并的单元格只取其左上角一次。区域为 null 时返回空列表。
        /// </summary>
        public static List<CellPosition> GetCellPositions(AxCell cell, CellArea area)
        {
            var positions = new List<CellPosition>();
            if (area == null)
            {
                return positions;
            }
            var added = new HashSet<string>();
            for (var row = area.StartRow; row <= area.EndRow; row++)
            {
                for (var col = area.StartCol; col <= area.EndCol; col++)
                {
                    var position = GetMergeRangePostion(cell, new CellPosition { Col = col, Row = row, Sheet = area.Sheet });
                    if (added.Add(position.Col + "," + position.Row))
                    {
                        positions.Add(position);
                    }
                }
            }
            return positions;
        }

        /// <summary>
        /// 所有工作表的全部单元格（不含标签行列）
        /// </summary>
        public static List<CellPosition> GetCellPositions(AxCell cell)
        {
            var positions = new List<CellPosition>();
            for (var sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                positions.AddRange(GetCellPositions(cell, new CellArea { Sheet = sheet, StartCol = 1, StartRow = 1, EndCol = cell.GetCols(sheet) - 1, EndRow = cell.GetRows(sheet) - 1 }));
            }
            return positions;
        }

        /// <summary>
        /// 位置所在的合并区域；未合并时为该单元格本身
        /// </summary>
        public static CellArea GetAreaOnPostion(AxCell cell, CellPosition position)
        {
            int startCol = 0, startRow = 0, endCol = 0, endRow = 0;
            cell.GetMergeRange(position.Col, position.Row, position.Sheet, ref startCol, ref startRow, ref endCol, ref endRow);
            return new CellArea { Sheet = position.Sheet, StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        /// <summary>
        /// 合并区域的左上角
        /// </summary>
        public static CellPosition GetMergeRangePostion(AxCell cell, CellPosition position)
        {
            return GetAreaOnPostion(cell, position).GetFistPosition();
        }

        /// <summary>
        /// 合并区域的右下角（注意参数顺序：工作表在前）
        /// </summary>
        public static CellPosition GetMergeRangeEndPosition(AxCell cell, int sheet, int col, int row)
        {
            var area = GetAreaOnPostion(cell, new CellPosition { Col = col, Row = row, Sheet = sheet });
            return new CellPosition { Col = area.EndCol, Row = area.EndRow, Sheet = sheet };
        }

        /// <summary>
        /// 同 GetMergeRangeEndPosition：合并区域的右下角
        /// </summary>
        public static CellPosition IsMergeRange(AxCell cell, int sheet, int col, int row)
        {
            return GetMergeRangeEndPosition(cell, sheet, col, row);
        }

        /// <summary>
        /// 拆分位置所在的合并区域，返回其中的全部单元格
        /// </summary>
        public static List<CellPosition> UnMergeOneCellAndGetPosition(AxCell cell, CellPosition position)
        {
            var area = GetAreaOnPostion(cell, position);
            // 拆分只作用于当前工作表
            var curSheet = cell.GetCurSheet();
            cell.SetCurSheet(area.Sheet);
            cell.UnmergeCells(area.StartCol, area.StartRow, area.EndCol, area.EndRow);
            cell.SetCurSheet(curSheet);
            return GetCellPositions(cell, area);
        }

        /// <summary>
        /// 越过合并区域后的相邻单元格
        /// </summary>
        public static CellPosition GetNextPosition(AxCell cell, CellPosition position, NextPositionDirection direction)
        {
            var area = GetAreaOnPostion(cell, position);
            var next = new CellPosition { Col = position.Col, Row = position.Row, Sheet = position.Sheet };
            switch (direction)
            {
                case NextPositionDirection.Left:
                    next.Col = area.StartCol - 1;
                    break;
                case NextPositionDirection.Right:
                    next.Col = area.EndCol + 1;
                    break;
                case NextPositionDirection.Up:
                    next.Row = area.StartRow - 1;
                    break;
                case NextPositionDirection.Down:
                    next.Row = area.EndRow + 1;
                    break;
            }
            return GetMergeRangePostion(cell, next);
        }

        public static bool CheckAreaIncludePostion(CellArea area, CellPosition position)
        {
            return area != null && area.Sheet == position.Sheet
                && position.Col >= area.StartCol && position.Col <= area.EndCol
                && position.Row >= area.StartRow && position.Row <= area.EndRow;
        }

        public static bool CheckAreaOverlap(CellArea area1, CellArea area2)
        {
            return area1.Sheet == area2.Sheet
                && area1.StartCol <= area2.EndCol && area2.StartCol <= area1.EndCol
                && area1.StartRow <= area2.EndRow && area2.StartRow <= area1.EndRow;
        }

        public static CellPosition GetCurrentPosition(AxCell cell)
        {
            return new CellPosition { Col = cell.GetCurrentCol(), Row = cell.GetCurrentRow(), Sheet = cell.GetCurSheet() };
        }

        public static void Goto(AxCell cell, CellPosition position)
        {
            cell.SetCurSheet(position.Sheet);
            cell.MoveToCell(position.Col, position.Row);
        }

        public static void SelectRange(AxCell cell, CellPosition position)
        {
            cell.SetCurSheet(position.Sheet);
            cell.SelectRange(position.Col, position.Row, position.Col, position.Row);
        }

        public static void SelectRange(AxCell cell, CellArea area)
        {
            cell.SetCurSheet(area.Sheet);
            cell.SelectRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow);
        }

        /// <summary>
        /// Excel 列名：1 为 A，26 为 Z，27 为 AA
        /// </summary>
        public static string GetExcelColumnName(int col)
        {
            var name = string.Empty;
            while (col > 0)
            {
                var mod = (col - 1) % 26;
                name = (char)('A' + mod) + name;
                col = (col - mod) / 26;
            }
            return name;
        }

        #endregion

        #region 颜色

        /// <summary>
        /// COLORREF：R + (G &lt;&lt; 8) + (B &lt;&lt; 16)
        /// </summary>
        public static int GetRGBFromColor(Color color)
        {
            return color.R + (color.G << 8) + (color.B << 16);
        }

        public static void SetBackgroundColor(AxCell cell, CellPosition position, Color color)
        {
            cell.SetCellBackColor(position.Col, position.Row, position.Sheet, cell.FindColorIndex(GetRGBFromColor(color), 1));
        }

        public static void SetEmptyBackgroundColor(AxCell cell, CellPosition position)
        {
            cell.SetCellBackColor(position.Col, position.Row, position.Sheet, -1);
        }

        public static void SetEmptyBackgroundColor(AxCell cell, CellArea area)
        {
            for (var row = area.StartRow; row <= area.EndRow; row++)
            {
                for (var col = area.StartCol; col <= area.EndCol; col++)
                {
                    cell.SetCellBackColor(col, row, area.Sheet, -1);
                }
            }
        }

        /// <summary>
        /// 文字颜色（注意参数顺序：工作表在前）
        /// </summary>
        public static void SetTextColor(AxCell cell, int sheet, int col, int row, Color color)
        {
            cell.SetCellTextColor(col, row, sheet, cell.FindColorIndex(GetRGBFromColor(color), 1));
        }

        /// <summary>
        /// 清除所有工作表的背景色（链接标记色）
        /// </summary>
        public static void ClearColor(AxCell cell)
        {
            for (var sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                SetEmptyBackgroundColor(cell, new CellArea { Sheet = sheet, EndCol = cell.GetCols(sheet) - 1, EndRow = cell.GetRows(sheet) - 1 });
            }
        }

        /// <summary>
        /// 显示或隐藏所有工作表的行号列标
        /// </summary>
        public static void SetRulerStatus(AxCell cell, bool status)
        {
            for (var sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                cell.ShowTopLabel(status ? 1 : 0, sheet);
                cell.ShowSideLabel(status ? 1 : 0, sheet);
            }
        }

        #endregion
    }
}
