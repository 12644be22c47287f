/*
 * Keeps per-cell formula data for a Cell control in Memo variables named "col,row,sheet",
 * converting between the stored Ver1.CellLinkModel and the LinkModel used here.
 * GetCellLinkVarInfos lists the variables whose name parses as a position. The sheet-level
 * operations (clear, move forward or back, copy within or across controls) walk that list, read
 * each model with GetCellLinkModel and write it at the new position with SetLinkModel. Moves then
 * delete the old variable and shift sheet numbers inside the formula strings by one.
 * InsertASheetAndVarToFirst combines these steps to put another file's sheet in front.
 */
using System;
using System.Collections.Generic;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.Extensions;
using NY.Cell;
using NY.Cell.Models;
using NY.Cell.Formatters;
using System.IO;
using WELMEREL.Cell.Formula;
namespace WELMEREL.Cell.Link
{
    /// <summary>
    /// 链接单元格
    /// </summary>
    public class LinkModel
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public LinkModel()
        {
            // A new LinkModel starts with an empty formula list rather than null.
            this.Formula = new List<string>();
        }
        /// <summary>
        /// 说明
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// 错判
        /// </summary>
        public List<string> Formula { get; set; }
    }

    /// <summary>
    /// 链接工具
    /// </summary>
    public static class LinkUtils
    {
        /// <summary>
        /// 获取单元格链接变量名
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private static string GetCellLinkName(int col, int row, int sheet)
        {
            return string.Format("{0},{1},{2}", col, row, sheet);
        }
        /// <summary>
        /// 获取单元格链接变量名
        /// </summary>
        /// <param name="postion"></param>
        /// <returns></returns>
        public static string GetCellLinkName(CellPosition postion)
        {
            // Names put column, row and sheet in that order: col 3, row 5, sheet 0 gives "3,5,0",
            // which GetCellLinkVarInfo and GetLinkPositionFromVarName read back in the same order.
            return string.Format("{0},{1},{2}", postion.Col, postion.Row, postion.Sheet);
        }
        /// <summary>
        /// 获取变量信息
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="varIndex"></param>
        /// <returns></returns>
        private static LinkVarInfo GetCellLinkVarInfo(AxCELL50Lib.AxCell cell, int varIndex)
        {
            string varName = null;
            var varType = 0;
            // EnumVar fills the name and numeric type of the variable at this index; a false
            // result yields null.
            if (cell.EnumVar(varIndex, ref varName, ref varType))
            {
                var type = EnumUtils.Parse<VarType>(varType);
                // Only Memo variables are treated as links; other variable types are skipped even
                // if their names look like positions.
                if (type == VarType.Memo)
                {
                    // Empty parts are kept here, unlike GetLinkPositionFromVarName, so "3,,5"
                    // splits into three parts and then fails on the empty one.
                    String[] rels = varName.Split(',');
                    if (rels != null && rels.Length == 3)
                    {
                        int c, r, sheet;
                        if (int.TryParse(rels[0], out c) && int.TryParse(rels[1], out r) && int.TryParse(rels[2], out sheet))
                        {
                            return new LinkVarInfo() { Type = type, Col = c, Row = r, Sheet = sheet };
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 根据变量名获取单元格位置
        /// </summary>
        /// <param name="varName"></param>
        /// <returns></returns>
        public static CellPosition GetLinkPositionFromVarName(string varName)
        {
            if (string.IsNullOrEmpty(varName))
            {
                return null;
            }
            // RemoveEmptyEntries drops empty parts, so "3,,5,0" and "3,5,0," both give the three
            // entries 3, 5 and 0 and are accepted.
            String[] vars = varName.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (vars == null || vars.Length != 3)
            {
                return null;
            }
            int col, row, sheet;
            if (int.TryParse(vars[0], out col) && int.TryParse(vars[1], out row) && int.TryParse(vars[2], out sheet))
            {
                return new CellPosition() { Col = col, Row = row, Sheet = sheet };
            }
            return null;
        }
        /// <summary>
        /// 清除表页下所有模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="sheet"></param>
        public static void ClearSheetLink(this AxCELL50Lib.AxCell cell, int sheet)
        {
            // The full list is collected before anything is deleted, so removing variables does
            // not shift the indexes being enumerated.
            var varLinks = GetCellLinkVarInfos(cell);
            if (CollectionUtils.HasLength(varLinks))
            {
                foreach (var varLink in varLinks)
                {
                    if (varLink.Type == VarType.Memo && varLink.Sheet == sheet)
                    {
                        DeleteCellLinkModel(cell, new CellPosition { Col = varLink.Col, Row = varLink.Row, Sheet = varLink.Sheet });
                    }
                }
            }
        }
        /// <summary>
        /// 获取所有的链接变量信息
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static List<LinkVarInfo> GetCellLinkVarInfos(this AxCELL50Lib.AxCell cell)
        {
            List<LinkVarInfo> linkVarInfos = new List<LinkVarInfo>();
            var varCount = cell.GetVarCount();
            // Indexes run from 0 to count - 1; each variable whose name and type do not make a
            // link is left out.
            for (int i = 0; i < varCount; i++)
            {
                var linkVarInfo = GetCellLinkVarInfo(cell, i);
                if (linkVarInfo != null)
                {
                    linkVarInfos.Add(linkVarInfo);
                }
            }
            return linkVarInfos;
        }
        /// <summary>
        /// 取单元格链接模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public static LinkModel GetCellLinkModel(this AxCELL50Lib.AxCell cell, int col, int row, int sheet)
        {
            // A null from Ver1.CellLinkModel.Get for this position gives a null result here.
            var linkModel = Ver1.CellLinkModel.Get(cell, new CellPosition
            {
                Sheet = sheet,
                Row = row,
                Col = col,
            });
            if (linkModel == null)
            {
                return null;
            }
            // SetLinkModel fills only one of SNote and SpecialSNote, so both are passed to
            // StringUtils.IfNullOrEmptyThenBecome to form a single Note.
            return new LinkModel
            {
                Note = StringUtils.IfNullOrEmptyThenBecome(linkModel.SNote, linkModel.SpecialSNote),
                Formula = linkModel.Formula,
            };
        }
        /// <summary>
        /// 取单元格链接模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public static LinkModel GetCellLinkModel(this AxCELL50Lib.AxCell cell, CellPosition position)
        {
            return GetCellLinkModel(cell, position.Col, position.Row, position.Sheet);
        }
        /// <summary>
        /// 获取单元格链接模型集合
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static List<LinkModel> GetCellLinkModels(AxCELL50Lib.AxCell cell)
        {
            var varLinks = GetCellLinkVarInfos(cell);

            // Returns null rather than an empty list when there are no link variables; a variable
            // whose model reads as null is left out, so the result can be shorter than the
            // variable list.
            if (!CollectionUtils.HasLength(varLinks))
            {
                return null;
            }
            List<LinkModel> models = new List<LinkModel>();
            foreach (var varLink in varLinks)
            {
                var model = GetCellLinkModel(cell, varLink.Col, varLink.Row, varLink.Sheet);
                if (model != null)
                {
                    models.Add(model);
                }
            }
            return models;
        }
        /// <summary>
        /// 设置单元格链接模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        /// <param name="linkModel"></param>
        public static void SetLinkModel(AxCELL50Lib.AxCell cell, CellPosition position, LinkModel linkModel)
        {
            string note = string.Empty;
            string specialNote = string.Empty;
            // A note beginning with "e" or "E" is stored as SpecialSNote and the other field left
            // empty; for example "E12" gives SpecialSNote "E12" and SNote "". A null Note makes
            // the condition false and is stored as SNote.
            if (linkModel.Note?.StartsWith("e", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                specialNote = linkModel.Note;
            }
            else
            {
                note = linkModel.Note;
            }
            var model = new Ver1.CellLinkModel
            {
                Formula = linkModel.Formula,
                SNote = note,
                SpecialSNote = specialNote,
            };
            Ver1.CellLinkModel.Save(model, cell, position);
        }
        /// <summary>
        /// 删除单元格链接模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="position"></param>
        public static void DeleteCellLinkModel(AxCELL50Lib.AxCell cell, CellPosition position)
        {
            cell.DeleteVar(cell.GetIndex(GetCellLinkName(position)));
        }
        /// <summary>
        /// 移动链接变量
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="startSheetIndex"></param>
        /// <param name="endSheetIndex"></param>
        public static void MoveSheetLinkVarForward(this AxCELL50Lib.AxCell cell, int startSheetIndex, int endSheetIndex)
        {
            // Sheets are processed from low to high, so each sheet's links move into a sheet whose
            // links have already moved down. With start 1 and end 3, sheet 1 goes to 0, then 2 to
            // 1, then 3 to 2. The reverse order would let sheet 2's links be moved a second time
            // when sheet 1 is processed.
            for (int i = startSheetIndex; i <= endSheetIndex; i++)
            {
                // The list is read again on every pass, because the previous pass created and
                // deleted variables and so changed their indexes.
                var varLinks = GetCellLinkVarInfos(cell) ?? new List<LinkVarInfo>();
                foreach (var varLink in varLinks)
                {
                    if (varLink.Type == VarType.Memo && varLink.Sheet == i)
                    {
                        var varModel = GetCellLinkModel(cell, varLink.Position);
                        if (varModel != null)
                        {
                            if (varModel.Formula != null)
                            {
                                // DeleteSpecialLinkChange lowers the sheet numbers inside each
                                // formula by one, matching the move to the previous sheet; it
                                // edits the list in place.
                                varModel.Formula = DeleteSpecialLinkChange(varModel.Formula);
                            }
                            // The model is written at the new position before the old variable is
                            // deleted.
                            SetLinkModel(cell, new CellPosition
                            {
                                Col = varLink.Col,
                                Row = varLink.Row,
                                Sheet = varLink.Sheet - 1
                            }, varModel);
                            DeleteCellLinkModel(cell, varLink.Position);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 向后移动链接变量
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="startSheetIndex"></param>
        /// <param name="endSheetIndex"></param>
        public static void MoveSheetVarBack(AxCELL50Lib.AxCell cell, int startSheetIndex, int endSheetIndex)
        {
            // Sheets are processed from high to low for the same reason as in the forward move:
            // with start 0 and end 2, sheet 2 goes to 3, then 1 to 2, then 0 to 1, so no sheet
            // receives links before its own have left.
            for (int i = endSheetIndex; i >= startSheetIndex; i--)
            {
                var varLinks = GetCellLinkVarInfos(cell) ?? new List<LinkVarInfo>();
                foreach (var varLink in varLinks)
                {
                    if (varLink.Type == VarType.Memo && varLink.Sheet == i)
                    {
                        var varModel = GetCellLinkModel(cell, varLink.Col, varLink.Row, varLink.Sheet);
                        if (varModel != null)
                        {
                            if (varModel.Formula != null)
                            {
                                // AddSpecialLinkChange raises the sheet numbers inside each
                                // formula by one, matching the move to the next sheet.
                                varModel.Formula = AddSpecialLinkChange(varModel.Formula);
                            }
                            SetLinkModel(cell, new CellPosition
                            {
                                Col = varLink.Col,
                                Row = varLink.Row,
                                Sheet = i + 1
                            }, varModel);
                            DeleteCellLinkModel(cell, new CellPosition
                            {
                                Col = varLink.Col,
                                Row = varLink.Row,
                                Sheet = varLink.Sheet,
                            });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 复制链接变量到另一个cell
        /// </summary>
        /// <param name="fromCell"></param>
        /// <param name="fromSheetIndex"></param>
        /// <param name="toCell"></param>
        /// <param name="toSheetIndex"></param>
        public static void CopySheetVar(AxCELL50Lib.AxCell fromCell, int fromSheetIndex, AxCELL50Lib.AxCell toCell, int toSheetIndex)
        {
            // Copies links of one sheet to another control while keeping column and row; formula
            // strings are written as they are, without the sheet rewriting done by the
            // single-control overload.
            var varLinks = GetCellLinkVarInfos(fromCell);
            if (!CollectionUtils.HasLength(varLinks))
            {
                return;
            }
            foreach (var varLink in varLinks)
            {
                if (varLink.Type == VarType.Memo && varLink.Sheet == fromSheetIndex)
                {
                    var varModel = GetCellLinkModel(fromCell, varLink.Col, varLink.Row, varLink.Sheet);
                    if (varModel != null)
                    {
                        SetLinkModel(toCell, new CellPosition
                        {
                            Col = varLink.Col,
                            Row = varLink.Row,
                            Sheet = toSheetIndex,
                        }, varModel);
                    }
                }
            }
        }
        /// <summary>
        /// 复制链接变量到另一个表页
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="fromSheetIndex"></param>
        /// <param name="toSheetIndex"></param>
        public static void CopySheetVar(AxCELL50Lib.AxCell cell, int fromSheetIndex, int toSheetIndex)
        {
            var varLinks = GetCellLinkVarInfos(cell);
            if (!CollectionUtils.HasLength(varLinks))
            {
                return;
            }
            foreach (var varLink in varLinks)
            {
                if (varLink.Type == VarType.Memo && varLink.Sheet == fromSheetIndex)
                {
                    var varModel = GetCellLinkModel(cell, varLink.Col, varLink.Row, varLink.Sheet);
                    if (varModel != null)
                    {
                        //改变计算公式内的值
                        if (varModel.Formula?.Count > 0)
                        {
                            List<string> changedFormulas = new List<string>();
                            foreach (var formula in varModel.Formula)
                            {
                                // Formulas the Analyzer cannot recognise are copied as they
                                // are.
                                var formulaModel = Analyzer.AnalyzeModel(formula);
                                if (formulaModel != null)
                                {
                                    if (formulaModel is MultiplePingDingModel)
                                    {
                                        var model = (MultiplePingDingModel)formulaModel;
                                        model.Sheet = toSheetIndex;
                                        changedFormulas.Add(model.SerializeFormula());
                                    }
                                    else if (formulaModel is SinglePingDingModel)
                                    {
                                        var model = (SinglePingDingModel)formulaModel;
                                        model.Sheet = toSheetIndex;
                                        changedFormulas.Add(model.SerializeFormula());
                                    }
                                    else
                                    {
                                        changedFormulas.Add(formula);
                                    }
                                }
                                else
                                {
                                    changedFormulas.Add(formula);
                                }
                            }
                            // The rewritten list replaces the formulas before the model is saved
                            // at the destination sheet.
                            varModel.Formula = changedFormulas;
                        }
                        SetLinkModel(cell, new CellPosition
                        {
                            Col = varLink.Col,
                            Row = varLink.Row,
                            Sheet = toSheetIndex
                        }, varModel);
                    }
                }
            }
        }
        /// <summary>
        /// 插入一个表页到第一个表页，并保留所有计算公式信息
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="fromCellContent"></param>
        public static void InsertASheetAndVarToFirst(AxCELL50Lib.AxCell cell, byte[] fromCellContent)
        {
            // The source workbook is written to a temporary file under the template path, named
            // with a new GUID so separate calls do not share a file.
            var templatePath = ComputerUtils.GetTemplatePath();
            var tmp = Path.Combine(templatePath, string.Format("{0}.tmp", Guid.NewGuid()));
            using (var fromCell = CellUtils.CreateCell(fromCellContent))
            {
                // These checks run before the target control is changed, so an empty source or a
                // failed save leaves the target as it was.
                if (fromCell.GetTotalSheets() == 0)
                {
                    throw new NY.Common.Exceptions.BizException("导入Cell找不到表页");
                }
                fromCell.SaveFile(tmp, 0);
                if (!File.Exists(tmp))
                {
                    throw new InvalidOperationException("save cell file not existst");
                }
                var totalSheet = cell.GetTotalSheets();
                // Existing links are first moved one sheet back, from the last sheet down, so they
                // follow their sheets when the new sheet is inserted at index 0. With no sheets,
                // the range 0 to -1 makes the move do nothing.
                MoveSheetVarBack(cell, 0, totalSheet - 1);
                cell.InsertSheetFromFile(tmp, 0, 1, 0);
                // Links of the source's sheet 0 are copied onto the new sheet 0 with their formula
                // text unchanged.
                CopySheetVar(fromCell, 0, cell, 0);
            }
        }
        /// <summary>
        /// 添加特殊的链接变化(转表页等)，变化1
        /// </summary>
        /// <param name="varValue"></param>
        /// <returns></returns>
        private static List<string> AddSpecialLinkChange(List<string> varValue)
        {
            // Each formula has the form "Key{p0;p1;...}". Any parameter containing '&' whose part
            // before it is an integer gets that number raised by one, matching the
            // "sheet&(col,row)" form read by FormulaUtils.SplitPosition. For the two PingDing
            // keys, the fifth parameter is raised too when it is an integer.
            for (int i = 0; i < varValue.Count; i++)
            {
                string key = varValue[i].Split('{')[0];
                string[] value = varValue[i].Split('{')[1].Split('}')[0].Split(';');
                for (int j = 0; j < value.Length; j++)
                {
                    if (value[j].IndexOf('&') < 0)
                    {
                        continue;
                    }
                    int index1 = 0;
                    if (int.TryParse(value[j].Split('&')[0], out index1))
                    {
                        index1++;
                        value[j] = index1 + "&" + value[j].Split('&')[1];
                    }
                }
                if (key == "SinglePingDing" || key == "MultiplePingDing")
                {
                    int index = 0;
                    if (int.TryParse(value[4], out index))
                    {
                        index++;
                        value[4] = index.ToString();
                    }
                }
                // The string is rebuilt as key, '{', the parameters joined by ';', and '}'. For
                // example "SinglePingDing{0&(2,3);a;b;c;0}" becomes
                // "SinglePingDing{1&(2,3);a;b;c;1}". The list passed in is changed in place and
                // also returned.
                varValue[i] = varValue[i].Split('{')[0] + '{';
                foreach (string v in value)
                {
                    varValue[i] += v + ";";
                }
                varValue[i] = varValue[i].TrimEnd(';');
                varValue[i] += '}';

            }
            return varValue;
        }
        /// <summary>
        /// 添加特殊的链接变化(转表页等)，变化2
        /// </summary>
        /// <param name="varValue"></param>
        /// <returns></returns>
        private static List<string> DeleteSpecialLinkChange(List<string> varValue)
        {
            // Mirror of AddSpecialLinkChange that lowers the same numbers by one, so "1&(2,3)"
            // becomes "0&(2,3)" when a link moves to the previous sheet.
            for (int i = 0; i < varValue.Count; i++)
            {
                string key = varValue[i].Split('{')[0];
                string[] value = varValue[i].Split('{')[1].Split('}')[0].Split(';');
                for (int j = 0; j < value.Length; j++)
                {
                    if (value[j].IndexOf('&') < 0)
                    {
                        continue;
                    }
                    int index1 = 0;
                    if (int.TryParse(value[j].Split('&')[0], out index1))
                    {
                        index1--;
                        value[j] = index1 + "&" + value[j].Split('&')[1];
                    }
                }
                if (key == "SinglePingDing" || key == "MultiplePingDing")
                {
                    int index = 0;
                    if (int.TryParse(value[4], out index))
                    {
                        index--;
                        value[4] = index.ToString();
                    }
                }
                varValue[i] = varValue[i].Split('{')[0] + '{';
                foreach (string v in value)
                {
                    varValue[i] += v + ";";
                }
                varValue[i] = varValue[i].TrimEnd(';');
                varValue[i] += '}';
            }
            return varValue;
        }
    }
    /// <summary>
    /// 链接变量
    /// </summary>
    public class LinkVarInfo
    {
        /// <summary>
        /// 列
        /// </summary>
        public Int32 Col { get; set; }
        /// <summary>
        /// 行
        /// </summary>
        public Int32 Row { get; set; }
        /// <summary>
        /// 表页
        /// </summary>
        public Int32 Sheet { get; set; }
        /// <summary>
        /// 变量类型
        /// </summary>
        public VarType Type { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public CellPosition Position
        {
            // Builds a new CellPosition on every read from the current Col, Row and Sheet.
            get
            {
                return new CellPosition { Col = this.Col, Row = this.Row, Sheet = this.Sheet };
            }
        }
    }
}
