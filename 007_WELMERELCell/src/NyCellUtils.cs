/*
 * Reads and writes per-cell link models on an AxCell control through LinkUtils, and keeps them
 * aligned when sheets are deleted or copied. The formula methods turn FormulaModelBase objects
 * into strings with SerializeFormula and store them in a link model's Formula list, and
 * GetFormulas turns them back with Analyzer.AnalyzeModel. The content lookups scan the string-type
 * link variables and match each model's Note against a code. The sheet operations shift link
 * variables along with the sheets, so links stay with the sheets they describe.
 */
using System;
using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell.Models;
using WELMEREL.Cell.Formula;
using NY.Common.Utils;
using NY.Cell;
using WELMEREL.Cell.Link;
using NY.Cell.Logger;

namespace WELMEREL.Cell
{
    /// <summary>
    /// 对 NYCell 的扩展。
    /// </summary>
    public class NyCellUtils
    {
        /// <summary>
        /// 清空单元格上的所有计算公式。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        public static void ClearFormula(AxCell cell, CellPosition position)
        {
            // Writes back only when formulas exist, so a cell with no link model or an empty list
            // is left untouched and gains no new model.
            LinkModel linkModel = LinkUtils.GetCellLinkModel(cell, position.Col, position.Row, position.Sheet);
            if (linkModel != null && CollectionUtils.HasLength(linkModel.Formula))
            {
                // Only the Formula list is replaced; the model's other fields are kept when it is
                // saved back.
                linkModel.Formula = new List<string>();
                LinkUtils.SetLinkModel(cell, position, linkModel);
            }
        }

        /// <summary>
        /// 自动计算：设置计算公式。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        /// <param name="formula"></param>
        public static void SetFormula(AxCell cell, CellPosition position, FormulaModelBase formula)
        {
            // Wraps the single formula in a list, so a null formula still saves a model with an
            // empty Formula list, replacing any formulas already there.
            SetFormula(cell, position, new List<FormulaModelBase> {formula});
        }

        /// <summary>
        /// 叠加计算：添加计算公式
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        /// <param name="formula"></param>
        public static void AddFormula(AxCell cell, CellPosition position, FormulaModelBase formula)
        {
            if (formula == null)
            {
                // A null formula leaves the cell unchanged, unlike SetFormula, which would still
                // clear and save.
                return;
            }

            LinkModel linkModel = LinkUtils.GetCellLinkModel(cell, position.Col, position.Row, position.Sheet);
            if (linkModel == null)
            {
                linkModel = new LinkModel();
            }
            if (linkModel.Formula == null)
            {
                linkModel.Formula = new List<string>();
            }

            // Appends after any existing formulas, so calling this twice with the same formula
            // stores it twice.
            string modelString = formula.SerializeFormula();
            linkModel.Formula.Add(modelString);

            LinkUtils.SetLinkModel(cell, position, linkModel);
        }

        /// <summary>
        /// 自动计算：设置计算公式。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        /// <param name="formulas"></param>
        public static void SetFormula(AxCell cell, CellPosition position, List<FormulaModelBase> formulas)
        {
            LinkModel linkModel = LinkUtils.GetCellLinkModel(cell, position.Col, position.Row, position.Sheet);
            if (linkModel == null)
            {
                linkModel = new LinkModel();
            }

            // Replaces the whole list: earlier formulas are dropped, and a model is created and
            // saved even if the cell had none, so an empty or all-null list clears the cell's
            // formulas.
            linkModel.Formula = new List<string>();
            foreach (FormulaModelBase item in formulas)
            {
                if (item != null)
                {
                    string modelString = item.SerializeFormula();
                    linkModel.Formula.Add(modelString);
                }
            }

            LinkUtils.SetLinkModel(cell, position, linkModel);
        }

        /// <summary>
        /// 获取单元格的自动计算公式。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public static List<FormulaModelBase> GetFormulas(AxCell cell, CellPosition position)
        {
            LinkModel linkModel = LinkUtils.GetCellLinkModel(cell, position.Col, position.Row, position.Sheet);
            if (linkModel == null || !CollectionUtils.HasLength(linkModel.Formula))
            {
                // Returns an empty list rather than null, so callers can loop without a null
                // check.
                return new List<FormulaModelBase>();
            }

            List<FormulaModelBase> ret = new List<FormulaModelBase>();
            foreach (string text in linkModel.Formula)
            {
                // Strings the analyzer cannot turn into a model are skipped, so the result can be
                // shorter than the stored list.
                FormulaModelBase model = Analyzer.AnalyzeModel(text);
                if (model != null)
                {
                    ret.Add(model);
                }
            }

            return ret;
        }

        /// <summary>
        /// 根据链接码，获取格中的内容。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetFirstContentByLinkCode(AxCell cell, string code)
        {
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            if (! CollectionUtils.HasLength(varInfos))
            {
                return null;
            }

            foreach (var item in varInfos)
            {
                // Only string-type link variables are examined; the Note comparison is ordinal and
                // case-sensitive, and the first match in the order LinkUtils returns wins.
                if (item.Type == VarType.String)
                {
                    LinkModel model = LinkUtils.GetCellLinkModel(cell, item.Col, item.Row, item.Sheet);
                    if (model != null)
                    {
                        if (model.Note == code)
                        {
                            return CellUtils.GetCellString(cell, new CellPosition() { Col = item.Col, Row = item.Row, Sheet = item.Sheet });
                        }
                    }
                }
            }

            // Null means no string-type link variable has a Note equal to the code, the same
            // result as when the sheet has no link variables at all.
            return null;
        }

        /// <summary>
        /// 根据链接码，设置单元格内容。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="code"></param>
        /// <param name="content"></param>
        public static void SetContentByLinkCode(AxCell cell, string code, string content)
        {
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            if (!CollectionUtils.HasLength(varInfos))
            {
                return;
            }

            foreach (var item in varInfos)
            {
                if (item.Type == VarType.String)
                {
                    LinkModel model = LinkUtils.GetCellLinkModel(cell, item.Col, item.Row, item.Sheet);
                    if (model != null)
                    {
                        // Unlike GetFirstContentByLinkCode, this does not stop at the first match:
                        // every cell whose Note equals the code receives the content.
                        if (model.Note == code)
                        {
                            CellUtils.SetCellString(cell,
                                new CellPosition() { Col = item.Col, Row = item.Row, Sheet = item.Sheet },
                                content);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 删除指定的 sheet。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="sheet"></param>
        public static void DeleteSheet(AxCell cell, int sheet)
        {
            if (sheet < 0)
            {
                return;
            }

            // total is the last valid sheet index, so with three sheets total is 2 and only
            // indexes 0 to 2 pass the checks.
            int total = cell.GetTotalSheets() - 1;
            if (sheet > total)
            {
                return;
            }

            // Links on the removed sheet are cleared first, then the links on every later sheet
            // move forward one index so they follow their sheets down. With three sheets, deleting
            // sheet 1 moves the links of sheet 2 to 1, and deleting sheet 2 moves nothing.
            LinkUtils.ClearSheetLink(cell, sheet);
            if (total > sheet)
            {
                LinkUtils.MoveSheetLinkVarForward(cell, sheet + 1, total);
            }
            cell.DeleteSheet(sheet, 1);
        }

        /// <summary>
        /// 复制 sheet，在指定位置插入一个同样的 sheet。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="fromSheet"></param>
        /// <param name="toSheet"></param>
        public static void CopySheet(AxCell cell, int fromSheet, int toSheet)
        {
            // An empty sheet is inserted first and then filled from fromSheet. If toSheet is not
            // greater than fromSheet, the insert shifts the source sheet, so fromSheet may no
            // longer point to it. Links on the sheets from toSheet on move back one sheet with
            // them, as DeleteSheet moves the later links forward.
            LinkUtils.MoveSheetVarBack(cell, toSheet, cell.GetTotalSheets() - 1);
            cell.InsertSheet(toSheet, 1);
            cell.CopySheet(toSheet, fromSheet);
            // Link variables are read after the insert and copy; only string-type entries found on
            // fromSheet have their models saved at the same column and row on toSheet, and other
            // types are not copied.
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            if (!CollectionUtils.HasLength(varInfos))
            {
                return;
            }

            foreach (var item in varInfos)
            {
                if (item.Type == VarType.String && item.Sheet == fromSheet)
                {
                    LinkModel model = LinkUtils.GetCellLinkModel(cell, item.Col, item.Row, item.Sheet);
                    if (model != null)
                    {
                        LinkUtils.SetLinkModel(cell, new CellPosition() {Col = item.Col, Row = item.Row, Sheet = toSheet}, model);
                    }
                }
            }
        }

        /// <summary>
        /// Splits a name[attribute] variable name into the text before the first '[' and the text
        /// between it and the first ']' after it. Returns false for null or empty input, a missing
        /// '[', no ']' after the '[', or an empty name as in "[x]"; any text after the ']' is
        /// ignored.
        /// </summary>
        public static bool TrySplitVarName(string varName, out string name, out string attribute)
        {
            name = null;
            attribute = null;
            if (string.IsNullOrEmpty(varName))
            {
                return false;
            }

            int p1 = varName.IndexOf("[");
            if (p1 == -1)
            {
                return false;
            }

            // The search for ']' starts at the '[', so a ']' that appears earlier in the name does
            // not count.
            int p2 = varName.IndexOf("]", p1);
            if (p2 == -1)
            {
                return false;
            }

            name = StringUtils.CutByIndex(varName, 0, p1 - 1);
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            attribute = StringUtils.CutByIndex(varName, p1 + 1, p2 - 1);
            return true;
        }
    }
}
