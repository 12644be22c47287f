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
    }
}
