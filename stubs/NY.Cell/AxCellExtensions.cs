// Stand-in for the in-house cell wrapper NY.Cell (the CellUtils calls written as cell.X(...)): written from its callers.
using System.Collections.Generic;
using System.Drawing;
using AxCELL50Lib;
using NY.Cell.Model;
using NY.Cell.Models;

namespace NY.Cell
{
    /// <summary>
    /// 以扩展方法的写法调用 CellUtils（CellUtils 本身保持普通静态类，供 using static 调用）
    /// </summary>
    public static class AxCellExtensions
    {
        public static byte[] GetContent(this AxCell cell) => CellUtils.GetContent(cell);

        public static void SetContent(this AxCell cell, byte[] content) => CellUtils.SetContent(cell, content);

        public static string GetCellString(this AxCell cell, CellPosition position) => CellUtils.GetCellString(cell, position);

        public static void SetCellString(this AxCell cell, CellPosition position, string text) => CellUtils.SetCellString(cell, position, text);

        public static CellPosition GetMergeRangePostion(this AxCell cell, CellPosition position) => CellUtils.GetMergeRangePostion(cell, position);

        public static CellArea GetSelectedArea(this AxCell cell) => CellUtils.GetSelectedArea(cell);

        public static List<CellPosition> GetCellPositions(this AxCell cell, CellArea area) => CellUtils.GetCellPositions(cell, area);

        public static void DefineCellVar(this AxCell cell, string varName, CellPosition position) => CellUtils.DefineCellVar(cell, varName, position);

        public static void DeleteCellVar(this AxCell cell, CellPosition position) => CellUtils.DeleteCellVar(cell, position);

        public static CellPosition GetCellPositionByCellVar(this AxCell cell, string varName) => CellUtils.GetCellPositionByCellVar(cell, varName);

        public static List<VarInfo> GetVarInfos(this AxCell cell) => CellUtils.GetVarInfos(cell);

        public static string GetCellStringByCellVar(this AxCell cell, string varName) => CellUtils.GetCellStringByCellVar(cell, varName);

        public static void SetBackgroundColor(this AxCell cell, CellPosition position, Color color) => CellUtils.SetBackgroundColor(cell, position, color);

        public static void Goto(this AxCell cell, CellPosition position) => CellUtils.Goto(cell, position);

        public static void SelectRange(this AxCell cell, CellPosition position) => CellUtils.SelectRange(cell, position);

        public static CellArea GetAreaOnPostion(this AxCell cell, CellPosition position) => CellUtils.GetAreaOnPostion(cell, position);

        public static void ExportPdf(this AxCell cell, string pdfPath, bool color) => CellUtils.ExportPdf(cell, pdfPath, color);

        public static void ExportExcel(this AxCell cell, string xlsPath) => CellUtils.ExportExcel(cell, xlsPath);

        public static InputType GetInputType(this AxCell cell, int sheet, int col, int row) => CellUtils.GetInputType(cell, sheet, col, row);

        // 下拉项放在当前页的字符串变量里：来源 ItemSource:列:行，项 Items:列:行（每行“值=文字”），
        // 列表名 ItemList:列:行。选中的项文字就是单元格内容。
        private static string ItemVar(AxCell cell, string kind, int row, int col) => $"{kind}:{cell.GetCurSheet()}:{col}:{row}";

        public static string GetItemSource(this AxCell cell, int row, int col) => CellUtils.GetStringVarContent(cell, ItemVar(cell, "ItemSource", row, col));

        public static void SetItemSource(this AxCell cell, int row, int col, string source) => cell.DefineStringVar(ItemVar(cell, "ItemSource", row, col), source);

        public static void InsertItem(this AxCell cell, string value, string text, int index, int row, int col)
        {
            if (cell.FormatLock) return;
            var items = new List<string>((CellUtils.GetStringVarContent(cell, ItemVar(cell, "Items", row, col)) ?? "").Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
            items.Insert(System.Math.Max(0, System.Math.Min(index - 1, items.Count)), $"{value}={text}");
            cell.DefineStringVar(ItemVar(cell, "Items", row, col), string.Join("\n", items));
        }

        public static void SetItemList(this AxCell cell, int row, int col, string listName, int mode) => cell.DefineStringVar(ItemVar(cell, "ItemList", row, col), listName);

        /// <summary>
        /// 绑定到 listName 的单元格当前选中的项文字；没有绑定时为 null
        /// </summary>
        public static string GetItemText(this AxCell cell, int row, int col, string listName)
        {
            return CellUtils.GetStringVarContent(cell, ItemVar(cell, "ItemList", row, col)) == listName ? cell.GetCellString(col, row, cell.GetCurSheet()) : null;
        }

        /// <summary>
        /// 当前页该位置的单元格变量名
        /// </summary>
        public static string GetCellName(this AxCell cell, int row, int col) => cell.FindCellVar(col, row, cell.GetCurSheet());
    }
}
