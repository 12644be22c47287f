/*
 * Applies and removes tag bindings on an AxCell spreadsheet control in response to bus commands. A
 * tag code is resolved to a TagInfo through the injected delegate, and the tag's type decides what
 * is written to each cell of the target area. That can be a link model note, a formula list, a
 * cell or area variable, a background colour and, for two tag ids, a date format with placeholder
 * text. The single-cell set command is turned into a one-cell area and sent through the area
 * handler, so both share one code path. The two clear handlers undo these writes, over a given
 * area or over every cell of every sheet, and then delete the variables still bound there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.Cell;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Entities.Tags;

namespace FENSATRA.App.BusHandlers {
    /// <summary>
    /// Each Handle works on the AxCell carried by its command, so no spreadsheet state is kept
    /// between calls.
    /// </summary>
    class LinkCommandHandlers:
        ICommandHandler<ClearAllLinkToCellCommand>,
        ICommandHandler<ClearLinkToCellCommand>,
        ICommandHandler<SetLinkToCellAreaCommand>,
        ICommandHandler<SetLinkToCellCommand> {
        
        private ICommandSender _commandSender;
        /// <summary>
        /// Resolves a link node code to its TagInfo; a null result makes the area handler return
        /// without changes.
        /// </summary>
        private XFunc<TagInfo, String> _getTagInfo;

        public LinkCommandHandlers(ICommandSender commandSender, XFunc<TagInfo, string> getTagInfo) {
            this._commandSender = commandSender;
            this._getTagInfo = getTagInfo;
        }
        
         /// <summary>
         /// Marks a cell as a date by writing date style 12 and number type 7; ClearLinkToCell
         /// tests for style 12 to recognise cells set here.
         /// </summary>
         private static void SetDateStyle(AxCell cell, CellPosition position) {
            cell.SetCellDateStyle(position.Col, position.Row, position.Sheet, 12);
            cell.SetCellNumType(position.Col, position.Row, position.Sheet, 7);
        }

        /// <summary>
        /// Any positive date style is reset to 0, and number type 3 or 4 becomes 7, the same number
        /// type SetDateStyle writes; other number types stay as they are.
        /// </summary>
        private static void ClearDateStyle(AxCell cell, CellPosition position) {
            if (cell.GetCellDateStyle(position.Col, position.Row, position.Sheet) > 0) {
                cell.SetCellDateStyle(position.Col, position.Row, position.Sheet, 0);
            }
            int numType = cell.GetCellNumType(position.Col, position.Row, position.Sheet);
            if (numType == 3 || numType == 4) {
                cell.SetCellNumType(position.Col, position.Row, position.Sheet, 7);
            }
        }

        /// <summary>
        /// Resolves the tag once, then applies it to every position of command.Area by tag type;
        /// None leaves the cells unchanged and any other unknown type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Handle(SetLinkToCellAreaCommand command) {
            var tagInfo = this._getTagInfo(command.LinkNodeCode);
            if (tagInfo == null) return;
            var cell = command.Cell;
            var positions = CellUtils.GetCellPositions(cell, command.Area); 
            if (tagInfo.Type == TagType.Link) {
                // LingTi and LieBiao categories get their own colours; every other category gets
                // the default.
                var backgroundColor = tagInfo.Category == TagCategory.LingTi ? CellColors.SpecialBackgroundColor :
                    tagInfo.Category == TagCategory.LieBiao ? CellColors.PingDingBackgroundColor : CellColors.OtherDefaultBackgroundColor;
                foreach (var pos in positions) {
                    // An existing link model is reused so its other fields, such as a formula
                    // list, survive; only Note is overwritten with the tag id.
                    var link = LinkUtils.GetCellLinkModel(cell, pos) ?? new LinkModel();
                    link.Note = tagInfo.Id;
                    LinkUtils.SetLinkModel(cell, pos, link);
                    CellUtils.SetBackgroundColor(cell, pos, backgroundColor);
                    // Ids e1 and e13, compared case-insensitively, get date formatting and
                    // placeholder text; every other link tag clears date formatting left by an
                    // earlier tag.
                    if ("e1".Equals(tagInfo.Id, StringComparison.OrdinalIgnoreCase) || "e13".Equals(tagInfo.Id, StringComparison.OrdinalIgnoreCase)) {
                        SetDateStyle(cell, pos);
                        CellUtils.SetCellString(cell, pos, "  年  月  日");
                    }
                    else {
                        ClearDateStyle(cell, pos);
                    }
                }
            }
            else if (tagInfo.Type == TagType.Cell) {
                var backgroundColor = CellColors.CellLinkBackgroundColor;
                // Trims a trailing newline and then a carriage return before adding "[]":
                // "abc\r\n" becomes "abc[]", and a null Data gives just "[]".
                var bindExpr = tagInfo.Data?.TrimEnd('\n').TrimEnd('\r') + "[]";
                foreach (var pos in positions) {
                    CellUtils.SetBackgroundColor(cell, pos, backgroundColor);
                    CellUtils.DefineCellVar(cell, bindExpr, pos);
                }
            }
            else if (tagInfo.Type == TagType.Area) {
                var backgroundColor = CellColors.AreaLinkBackgroundColor;
                var bindExpr = tagInfo.Data?.TrimEnd('\n').TrimEnd('\r') + "[]";
                foreach (var pos in positions) {
                    CellUtils.SetBackgroundColor(cell, pos, backgroundColor);
                    // The area variable is defined over the whole command.Area, not the current
                    // position, so only the background varies per position.
                    CellUtils.DefineAreaVar(cell, bindExpr, command.Area);
                }
            }
            else if (tagInfo.Type == TagType.Formula) {
                var backgroundColor = CellColors.FormulaLinkBackgroundColor;
                var formula = tagInfo.Data;
                // Formula tags change cells only for LingTi with a non-empty formula; otherwise
                // nothing is written, not even the background.
                if (tagInfo.Category == TagCategory.LingTi && !string.IsNullOrEmpty(formula)) {
                    foreach (var pos in positions) {
                        var link = LinkUtils.GetCellLinkModel(cell, pos) ?? new LinkModel();
                        if (link.Formula == null) link.Formula = new List<string>();
                        link.Note = tagInfo.Id;
                        // The formula is appended only once, so applying the same tag again leaves
                        // the list unchanged.
                        if (!link.Formula.Contains(formula)) {
                            link.Formula.Add(formula);
                        }
                        CellUtils.SetBackgroundColor(cell, pos, backgroundColor);
                        LinkUtils.SetLinkModel(cell, pos, link);
                    }
                }
            }
            else if (tagInfo.Type == TagType.LinkAndCell) {
                // Unlike Cell and Area tags, Data is used as the binding expression as it stands,
                // with no trimming and no "[]".
                var bindExpr = tagInfo.Data;
                var backgroundColor = tagInfo.Category == TagCategory.LingTi ? CellColors.SpecialBackgroundColor :
                    tagInfo.Category == TagCategory.LieBiao ? CellColors.PingDingBackgroundColor : CellColors.OtherDefaultBackgroundColor;
                foreach (var pos in positions) {
                    var link = LinkUtils.GetCellLinkModel(cell, pos) ?? new LinkModel();
                    link.Note = tagInfo.Id;
                    LinkUtils.SetLinkModel(cell, pos, link);
                    CellUtils.SetBackgroundColor(cell, pos, backgroundColor);
                    CellUtils.DefineCellVar(cell, bindExpr, pos);
                }
            }
            else if (tagInfo.Type == TagType.None) {
                // Empty (None) tags change nothing, while an unrecognised tag type throws.
                return;
            }
            else {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The area's start and end row and column are equal, e.g. column 3, row 5 gives columns
        /// 3..3 by rows 5..5, so exactly one cell is handled.
        /// </summary>
        public void Handle(SetLinkToCellCommand command) {
            Handle(new SetLinkToCellAreaCommand {
                Cell = command.Cell,
                LinkNodeCode = command.LinkNodeCode, 
                Area = new CellArea {
                    Sheet = command.Position.Sheet, 
                    StartCol = command.Position.Col, 
                    EndCol = command.Position.Col,
                    StartRow = command.Position.Row,
                    EndRow = command.Position.Row
                }
            });
        }

        /// <summary>
        /// Bounds are inclusive: every row from startRow to endRow and every column from startCol
        /// to endCol is cleared.
        /// </summary>
        public void Handle(ClearLinkToCellCommand command) {
            var cell = command.Cell;
            int sheet = command.Area.Sheet;
            int startRow = command.Area.StartRow;
            int endRow = command.Area.EndRow;
            int startCol = command.Area.StartCol;
            int endCol = command.Area.EndCol;
            // Area variables and their areas are read before any variable is deleted, so the
            // overlap test below sees the bindings as they were.
            var areaVarNames = CellUtils.GetVarInfos(cell)?.FindAll(m => m.Type == VarType.AreaVar).Mapping(m => new KeyValuePair<String, CellArea>(m.Name, CellUtils.GetAreaVarArea(cell, m.Name)));
            var areaNames = new List<KeyValuePair<string, CellArea>>();
            for (int i = startRow; i <= endRow; i++)
            for (int j = startCol; j <= endCol; j++) {
                LinkUtils.DeleteCellLinkModel(cell, new CellPosition {
                    Col = j,
                    Row = i,
                    Sheet = sheet
                });
                // Only style 12, the value SetDateStyle writes, counts as a linked date cell; its
                // style is reset and a placeholder string is written back.
                if (cell.GetCellDateStyle(j, i, sheet) == 12) {
                    cell.SetCellDateStyle(j, i, sheet, 0);
                    cell.SetCellString(j, i, sheet, "年   月   日");
                }
                cell.DeleteVar(cell.GetIndex(cell.FindCellVar(j, i, sheet)));
                cell.SetCellNote(j, i, sheet, "");
                CellUtils.SetEmptyBackgroundColor(cell, new CellPosition { Col = j, Row = i, Sheet = sheet });
                // Collects each area variable whose area contains this position; Contains stops a
                // variable being added twice when several cleared cells fall inside it.
                foreach (var varname in areaVarNames) {
                    if (!areaNames.Contains(varname) && CellUtils.CheckAreaIncludePostion(varname.Value, new CellPosition { Sheet = sheet, Col = j, Row = i })) {
                        areaNames.Add(varname);
                    }
                }
            }
            // Each overlapping area variable is deleted and its whole area loses its background,
            // including cells outside the cleared range.
            foreach (var varname in areaNames) {
                var name = varname.Key;
                var area = varname.Value;
                cell.DeleteVar(cell.GetIndex(name));
                CellUtils.SetEmptyBackgroundColor(cell, area);
            }
        }

        /// <summary>
        /// Walks every cell of every sheet from index 0, clearing links, date formatting, cell
        /// variables, notes and backgrounds, then removes area and formula variables.
        /// </summary>
        public void Handle(ClearAllLinkToCellCommand command) {
            var cell = command.Cell;
            var areaVars = CellUtils.GetVarInfos(cell)?.FindAll(m => m.Type == VarType.AreaVar).Mapping(m => new KeyValuePair<String, CellArea>(m.Name, CellUtils.GetAreaVarArea(cell, m.Name)));
            int totalSheets = cell.GetTotalSheets();
            for (var i = 0; i < totalSheets; i++) {
                int cols = cell.GetCols(i);
                int rows = cell.GetRows(i);
                for (int j = 0; j < rows; j++) {
                    for (int k = 0; k < cols; k++) {
                        var pos = new CellPosition(){Sheet = i, Row = j, Col = k};
                        LinkUtils.DeleteCellLinkModel(cell, new CellPosition {
                            Col = k,
                            Row = j,
                            Sheet = i
                        });
                        // Uses ClearDateStyle rather than the style-12 check, so any positive date
                        // style is reset and no placeholder text is written.
                        ClearDateStyle(cell, pos);
                        cell.DeleteVar(cell.GetIndex(cell.FindCellVar(k, j, i)));
                        cell.SetCellNote(k, j, i, "");
                        CellUtils.SetEmptyBackgroundColor(cell, new CellPosition { Col = k, Row = j, Sheet = i });
                    }
                }
            }
            // Area variables are only deleted here; their backgrounds were already cleared cell by
            // cell above.
            foreach (var var in areaVars) {
                var name = var.Key;
                var area = var.Value;
                cell.DeleteVar(cell.GetIndex(name));
            }
            
            // Variable infos are read again after the deletions above, and every remaining formula
            // variable is removed; a null list is skipped.
            var normalVars = CellUtils.GetVarInfos(cell)?.FindAll(m => m.Type == VarType.FormulaVar);
            if (normalVars != null) {
                foreach (var var in normalVars) {
                    cell.DeleteVar(cell.GetIndex(var.Name));
                }
            }
        }
    }
}
