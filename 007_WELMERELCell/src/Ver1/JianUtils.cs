/*
 * Reads inspection-record settings kept in an older per-cell layout and converts a sheet to the
 * newer stored model. GetJianDataFromV1 takes the capacity unit from an AChangeAddB formula on the
 * capacity cell and finds project names from cell variables whose attribute is 主控项目 or 一般项目. For
 * each project it reads the number and random range from its CellLinkModel, and the sampling rule
 * from an AMultiplyB formula on its 最小抽样数量 cell. FormatToV2IfV1 calls it before clearing those
 * models and formulas, because the clearing removes what it reads, and then saves the result with
 * JianModel.SaveJianModel.
 */
using System;
using System.Collections.Generic;
using NY.Cell;
using NY.Cell.Models;
using AxCELL50Lib;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.Link;
using NY.Common.Utils;
using WELMEREL.Cell.Utils;

namespace WELMEREL.Cell.Ver1
{
    public static class JianUtils
    {
        /// <summary>
        /// Parsed form of an AChangeAddB formula: the referenced position plus an optional unit.
        /// </summary>
        private class AChangeAddBModel
        {
            public int Sheet { get; set; }
            public int Row { get; set; }
            public int Col { get; set; }
            public string Unit { get; set; }

            public static AChangeAddBModel Analyze(string text)
            {
                string type;
                string[] parameters;
                if (!FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
                {
                    return null;
                }
                // The type name is compared case-insensitively; a failed split, a wrong type, no
                // parameters or an unreadable first position all yield null instead of an
                // exception.
                if (!"AChangeAddB".Equals(type, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                if (parameters == null || parameters.Length == 0)
                {
                    return null;
                }
                AChangeAddBModel ret = new AChangeAddBModel();
                int sheet, col, row;
                if (!FormulaUtils.SplitPosition(parameters[0], out sheet, out col, out row))
                {
                    return null;
                }
                ret.Sheet = sheet;
                ret.Col = col;
                ret.Row = row;
                if (parameters.Length >= 2)
                {
                    // The unit is optional; with a single parameter Unit stays null, and
                    // GetJianDataFromV1 then copies that null as the unit.
                    ret.Unit = parameters[1];
                }
                return ret;
            }

        }

        private class AMultiplyBModel
        {
            public int Sheet { get; set; }
            public int Row { get; set; }
            public int Col { get; set; }
            /// <summary>
            /// Analyze sets at most one rule: IsCheckFull, or CheckNumber, or CheckMultiple
            /// together with MinCheckNumber; a missing or unusable parameter leaves all of them
            /// null.
            /// </summary>
            public bool? IsCheckFull { get; set; }
            public double? CheckNumber { get; set; }
            public double? CheckMultiple { get; set; }
            public double? MinCheckNumber { get; set; }

            public string GetParameter()
            {
                // Rebuilds the parameter text: 全 when IsCheckFull is set, else the fixed number,
                // else multiple and minimum joined by '<'. CheckMultiple 2 with MinCheckNumber 5
                // gives "2<5", and nothing set gives an empty string.
                if (IsCheckFull == true)
                {
                    return "全";
                }
                if (CheckNumber != null)
                {
                    return CheckNumber.Value.ToString();
                }
                if (MinCheckNumber != null && CheckMultiple != null)
                {
                    return string.Format("{0}<{1}", CheckMultiple.Value, MinCheckNumber.Value);
                }
                return string.Empty;
            }

            public static AMultiplyBModel Analyze(string text)
            {
                string type;
                string[] parameters;
                if (!FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
                {
                    return null;
                }
                if (!"AMultiplyB".Equals(type, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                if (parameters == null || parameters.Length == 0)
                {
                    return null;
                }
                AMultiplyBModel ret = new AMultiplyBModel();
                int sheet, col, row;
                if (!FormulaUtils.SplitPosition(parameters[0], out sheet, out col, out row))
                {
                    return null;
                }
                ret.Sheet = sheet;
                ret.Col = col;
                ret.Row = row;
                if (parameters.Length >= 2)
                {
                    string paramString = StringUtils.Trim(parameters[1]);
                    if (! string.IsNullOrEmpty(paramString))
                    {
                        // Any text that starts with 全 means full checking, whatever follows it.
                        if (paramString.StartsWith("全"))
                        {
                            ret.IsCheckFull = true;
                        }
                        else if (paramString.IndexOf("<") != -1)
                        {
                            double multiple, min;
                            // A parameter containing '<' that cannot be split makes the whole
                            // formula unusable, so Analyze returns null rather than a model
                            // without a rule.
                            if (! FormulaUtils.SplitMutipleAndMinValue(paramString, out multiple, out min))
                            {
                                return null;
                            }
                            ret.CheckMultiple = multiple;
                            ret.MinCheckNumber = min;
                        }
                        else
                        {
                            double number;
                            // double.TryParse uses the current culture. A number below 1, such as
                            // 0.5, or text that does not parse is dropped, which leaves no rule
                            // while the model is still returned.
                            if (double.TryParse(paramString, out number))
                            {
                                if (number >= 1)
                                {
                                    ret.CheckNumber = number;
                                }
                            }
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// 拆分以分号分隔的四个随机参数。
        /// </summary>
        private static bool SplitRandomString(string random, out double v1, out double v2, out double v3, out double v4)
        {
            // Null is treated as empty text, which splits into one part and so fails the four-part
            // check.
            string[] values = (random ?? string.Empty).Split(";".ToCharArray());
            // Exactly four parts must parse: "1;2;0;10" gives v1 1, v2 2, v3 0 and v4 10. Three
            // parts, or a trailing ';' that makes five, fails and sets all four to 0.
            if (values?.Length == 4)
            {
                if (double.TryParse(values[0], out v1)
                    && double.TryParse(values[1], out v2)
                    && double.TryParse(values[2], out v3)
                    && double.TryParse(values[3], out v4))
                {
                    return true;
                }
            }
            v1 = 0;
            v2 = 0;
            v3 = 0;
            v4 = 0;
            return false;
        }

        public static JianModel GetJianDataFromV1(AxCell cell)
        {
            if (!JianModel.IsJian(cell))
            {
                // A sheet that is not an inspection record gets an empty JianModel, not null.
                return new JianModel();
            }

            // 先获取整体数据。
            CellPosition position = CellUtils.GetCellPositionByCellVar(cell, CellVars.JianVars.CELLVAR_CAPATION);
            string unit = string.Empty;
            if (position != null)
            {
                CellLinkModel model = CellLinkModel.Get(cell, position);
                if (model != null && model.Formula != null)
                {
                    // The first formula that parses as AChangeAddB supplies the unit and ends the
                    // search; other formula kinds on the capacity cell are ignored.
                    foreach (string item in model.Formula)
                    {
                        AChangeAddBModel formulaModel = AChangeAddBModel.Analyze(item);
                        if (formulaModel != null)
                        {
                            unit = formulaModel.Unit;
                            break;
                        }
                    }
                }
            }
            JianModel ret = new JianModel()
            {
                CapacityUnit = unit,
                ProjectSettings = new List<ProjectSettingModel>()
            };

            List<VarInfo> vars = CellUtils.GetVarInfos(cell);
            // Maps each project name to whether it is a primary item; the first variable seen for
            // a name decides, and other attributes add nothing.
            Dictionary<string, bool> names = new Dictionary<string, bool>();
            foreach (var item in vars)
            {
                if (item.Type != VarType.Cell)
                {
                    continue;
                }

                CellPosition position1 = CellUtils.GetCellPositionByCellVar(cell, item.Name);
                if (position1 == null)
                {
                    continue;
                }

                // 对变量名进行一些解析。
                if (!NyCellUtils.TrySplitVarName(item.Name, out var varName1, out var varAttribute1))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(varName1))
                {
                    continue;
                }
                if (names.ContainsKey(varName1))
                {
                    continue;
                }
                if (varAttribute1 == "主控项目")
                {
                    names.Add(varName1, true);
                }
                else if (varAttribute1 == "一般项目")
                {
                    names.Add(varName1, false);
                }
            }

            // 获取条目数据。
            foreach (var kv in names)
            {
                string projectName = kv.Key;
                bool isPrimary = kv.Value;
                // Rebuilds the variable name from the pair, so a project X marked primary is
                // looked up as X[主控项目]; projects whose variable has no position are skipped.
                string varName = string.Format("{0}[{1}]", projectName,
                    isPrimary ? "主控项目" : "一般项目");
                CellPosition position1 = CellUtils.GetCellPositionByCellVar(cell, varName);
                if (position1 == null)
                {
                    continue;
                }
                // A missing or unreadable link model is replaced by an empty one, so Number is
                // null and no random range is set.
                CellLinkModel varModel = CellLinkModel.Get(cell, position1) ?? new CellLinkModel();
                ProjectSettingModel setting = new ProjectSettingModel()
                {
                    VarName = varName,
                    IsPrimary = isPrimary,
                    Name = projectName,
                    Number = varModel.No,
                };
                if (varModel != null)
                {
                    double v1, v2, v3, v4;
                    // The four random values map in order to start, end, minimum and maximum.
                    if (SplitRandomString(varModel.RandomNum, out v1, out v2, out v3, out v4))
                    {
                        setting.RandomParameter = new RandomParameter()
                        {
                            StartValue = v1,
                            EndValue = v2,
                            MinValue = v3,
                            MaxValue = v4,
                        };
                    }
                }
                // Scans every cell variable again for names whose attribute equals the project
                // name, such as 最小抽样数量[X]; only the one named 最小抽样数量 is used, and without it
                // CheckAmountParameter stays unset.
                foreach (var item in vars)
                {
                    if (item.Type != VarType.Cell)
                    {
                        continue;
                    }

                    // 对变量名进行一些解析。
                    if (! NyCellUtils.TrySplitVarName(item.Name, out var varName2, out var varAttribute2))
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(varName2))
                    {
                        continue;
                    }
                    if (varAttribute2 != projectName)
                    {
                        continue;
                    }

                    CellPosition position2 = CellUtils.GetCellPositionByCellVar(cell, item.Name);
                    if (position2 == null)
                    {
                        continue;
                    }

                    // 获取条目数据。
                    if (varName2.Equals("最小抽样数量"))
                    {
                        CellLinkModel varModel2 = CellLinkModel.Get(cell, position2);
                        if (varModel2 != null && varModel2.Formula != null)
                        {
                            foreach (string item2 in varModel2.Formula)
                            {
                                // The first AMultiplyB formula sets the rule: full, a fixed
                                // amount, or a multiple with its minimum; a formula whose
                                // parameter was missing or dropped falls back to Full.
                                AMultiplyBModel formulaModel = AMultiplyBModel.Analyze(item2);
                                if (formulaModel != null)
                                {
                                    setting.CheckAmountParameter = new AmountParameter();
                                    if (formulaModel.IsCheckFull == true)
                                    {
                                        setting.CheckAmountParameter.Type = AmountParameterType.Full;
                                    }
                                    else if (formulaModel.CheckNumber != null)
                                    {
                                        setting.CheckAmountParameter.Type = AmountParameterType.Amount;
                                        setting.CheckAmountParameter.Amount = formulaModel.CheckNumber.Value;
                                    }
                                    else if (formulaModel.CheckMultiple != null)
                                    {
                                        setting.CheckAmountParameter.Type = AmountParameterType.Multiple;
                                        setting.CheckAmountParameter.Multiple = formulaModel.CheckMultiple.Value;
                                        setting.CheckAmountParameter.MinAmount = formulaModel.MinCheckNumber;
                                    }
                                    else
                                    {
                                        setting.CheckAmountParameter.Type = AmountParameterType.Full;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                // Each named project is added even when no sampling rule or random range was
                // found.
                ret.ProjectSettings.Add(setting);
            }
            return ret;
        }

        /// <summary>
        /// Extension method that returns true only when the sheet is an inspection record not yet
        /// in the V2 layout and has been converted.
        /// </summary>
        public static bool FormatToV2IfV1(this AxCell cell)
        {
            if (!JianModel.IsJian(cell))
            {
                return false;
            }

            if (JianModel.IsV2(cell))
            {
                return false;
            }

            JianModel jian = GetJianDataFromV1(cell);

            // 清空旧数据。
            CellPosition position = CellUtils.GetCellPositionByCellVar(cell, CellVars.JianVars.CELLVAR_CAPATION);
            if (position != null)
            {
                // The capacity cell's whole link model is deleted, while the project cells below
                // only have their formula lists emptied.
                LinkUtils.DeleteCellLinkModel(cell, position);
            }
            if (CollectionUtils.HasLength(jian.ProjectSettings))
            {
                foreach (ProjectSettingModel setting in jian.ProjectSettings)
                {
                    CellPosition position1 = CellUtils.GetCellPositionByCellVar(cell, setting.VarName);
                    // Each project's four related cells are found by wrapping the project name in
                    // brackets after a fixed prefix; related cells that do not exist are skipped.
                    CellPosition position2 = CellUtils.GetCellPositionByCellVar(cell, string.Format("最小抽样数量[{0}]", setting.Name));
                    CellPosition position3 = CellUtils.GetCellPositionByCellVar(cell, string.Format("实际抽样数量[{0}]", setting.Name));
                    CellPosition position4 = CellUtils.GetCellPositionByCellVar(cell, string.Format("检查记录[{0}]", setting.Name));
                    CellPosition position5 = CellUtils.GetCellPositionByCellVar(cell, string.Format("检查结果[{0}]", setting.Name));
                    if (setting != null)
                    {
                        NyCellUtils.ClearFormula(cell, position1);
                    }
                    if (position2 != null)
                    {
                        NyCellUtils.ClearFormula(cell, position2);
                    }
                    if (position3 != null)
                    {
                        NyCellUtils.ClearFormula(cell, position3);
                    }
                    if (position4 != null)
                    {
                        NyCellUtils.ClearFormula(cell, position4);
                    }
                    if (position5 != null)
                    {
                        NyCellUtils.ClearFormula(cell, position5);
                    }
                }
            }

            // 保存新的变量模型。
            JianModel.SaveJianModel(cell, jian);
            return true;
        }
    }
}
