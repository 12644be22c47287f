/*
 * Recomputes the sampling figures of a spreadsheet-control form whenever one of its cells changes,
 * handling JianV4CellChangeCommand through Handle. Handle loads the JianV4 model from the cell and
 * routes by the changed position. A capacity edit goes through ChangeCapacity, which picks a
 * BuildRange and lets BuildProjectData rewrite each chosen project's total, check amount, record
 * and result cells. A check-amount edit goes to ChangeCheckAmount, which rewrites only that
 * project's record and result. A record edit goes to ChangeRecord, which reads numbers back out of
 * the record text and rewrites the result percentage. Amounts come from capacity values keyed by
 * part and from per-key AmountSettings (All, FixAmount, Multiple with optional minimum); in random
 * mode, pass counts are drawn from getPassPercentFunc, except for primary projects.
 */
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.Cell.Commands;
using WELMEREL.Cell.JianV4;
using WELMEREL.Cell.Utils;
using DalveMex.CellCommandHandlesr.Utils;
using CommonUtils = WELMEREL.Cell.Utils.CommonUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalveMex.CellCommandHandlesr
{
    public class JianV4CommandHanlders : ICommandHandler<JianV4CellChangeCommand>
    {
        private ICommandSender _commandSender;

        public JianV4CommandHanlders(ICommandSender commandSender)
        {
            _commandSender = commandSender;
        }

        /// <summary>
        /// Reduces the parser's amount-and-unit pairs to amounts only, under the same keys, so
        /// callers can look up a number by part key. Returns null when the parser returns null;
        /// callers treat that as no usable capacity.
        /// </summary>
        private static Dictionary<string, double> AnayleCapacity(string capacityText)
        {
            Dictionary<string, XTuple<double, string>> amounts = CommonUtils.AnayleCapacityAmountAndUnit(capacityText);
            if (amounts != null)
            {
                Dictionary<string, double> result = new Dictionary<string, double>();
                foreach(KeyValuePair<string, XTuple<double, string>> pair in amounts)
                {
                    if (pair.Key != null)
                    {
                        if (!result.ContainsKey(pair.Key))
                        {
                            // Item1 holds the amount; the unit in Item2 is not used by any caller
                            // here.
                            result.Add(pair.Key, pair.Value.Item1);
                        }
                    }
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 设置表格项目数据
        /// </summary>
        internal static void BuildProjectData(
            BuildRange range,
            AxCELL50Lib.AxCell cell, 
            JianV4Model jianV4, 
            bool random,
            XFunc<int> getPassPercentFunc,
            string recordFormat)
        {
            // A blank capacity cell ends the method before any project cell is written.
            string capacityText = CellUtils.GetCellString2(cell, jianV4.CapacityPosition);
            if (StringUtils.IsNullOrWhiteSpace(capacityText))
            {
                return;
            }
            Dictionary<string, double> capacityAmounts= AnayleCapacity(capacityText);
            if (capacityAmounts == null || capacityAmounts.Count == 0)
            {
                return;
            }
            // With several keys, the empty-string key is dropped so the keyed branches below use
            // only named parts. For example, {"": 50, "A": 100} becomes {"A": 100}. An empty key
            // left on its own means a single unlabelled capacity, which the later checks look for.
            if (capacityAmounts.Count > 1)
            {
                if (capacityAmounts.ContainsKey(string.Empty))
                {
                    capacityAmounts.Remove(string.Empty);
                }
            }

            // The area is read only for Selected and stays null otherwise; only the Selected case
            // below reads it.
            CellArea area = null;
            if (range == BuildRange.Selected)
            {
                area = CellUtils.GetSelectedArea(cell);
            }

            foreach (var project in jianV4.Projects)
            {
                bool build;
                switch (range)
                {
                    case BuildRange.Full:
                        build = true;
                        break;
                    // Rebuilds only projects where at least one of the total, minimum-check or
                    // check-amount cells currently parses as a number. Rows holding text such as
                    // the full-inspection marker, or left blank, are skipped.
                    case BuildRange.HasContext:
                        if (CheckPositionIsNumber(cell, project.TotalPosition)
                            || CheckPositionIsNumber(cell, project.MinCheckAmountPosition)
                            || CheckPositionIsNumber(cell, project.CheckAmountPosition))
                        {
                            build = true;
                        }
                        else
                        {
                            build = false;
                        }
                        break;
                    // The project is rebuilt only when its record cell lies inside the selected
                    // area. A project without a record position is never rebuilt in this mode.
                    case BuildRange.Selected:
                        if (project.RecordPosition != null && CellUtils.CheckAreaIncludePostion(area, project.RecordPosition))
                        {
                            build = true;
                        }
                        else
                        {
                            build = false;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("range");
                }
                
                if (!build)
                {
                    continue;
                }

                // A project with neither total settings nor check-amount settings has nothing to
                // compute, so its cells stay as they are.
                if ((project.PartTotalSettings?.Count ?? 0) == 0 && (project.PartCheckAmountSettings?.Count ?? 0) == 0)
                {
                    continue;
                }

                // When both setting sets hold an All entry under any key, even a key missing from
                // the capacity, every present position gets a fixed marker: the full-inspection
                // text for the counts and a check mark for record and result. No capacity value is
                // read in that case.
                if (CollectionUtils.Any(project.PartTotalSettings, m => m.Value != null && m.Value.Type == AmountSettingType.All)
                    && CollectionUtils.Any(project.PartCheckAmountSettings, m => m.Value != null && m.Value.Type == AmountSettingType.All))
                {
                    if (project.TotalPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.TotalPosition, "全");
                    }
                    if (project.MinCheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.MinCheckAmountPosition, "全");
                    }
                    if (project.CheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.CheckAmountPosition, "全");
                    }
                    if (project.RecordPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.RecordPosition, "√");
                    }
                    if (project.ResultPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.ResultPosition, "√");
                    }
                }
                else
                {
                    // Every path below assigns all four texts or throws before they are written
                    // out.
                    string totalText, checkAmountText, recordText, resultText;
                    // The total cell is computed from PartTotalSettings, independently of the
                    // check-amount texts worked out afterwards.
                    if (project.TotalPosition != null)
                    {
                        // Stays null when no setting applies, and that null is then passed to
                        // SetCellString for the total cell.
                        string value = null;
                        // A single unlabelled capacity uses only the setting stored under the
                        // empty key.
                        if (capacityAmounts.Count == 1 && capacityAmounts.ContainsKey(string.Empty))
                        {
                            if (project.PartTotalSettings != null && project.PartTotalSettings.ContainsKey(string.Empty))
                            {
                                double amount = capacityAmounts[string.Empty];
                                AmountSetting setting = project.PartTotalSettings[string.Empty];
                                switch (setting.Type)
                                {
                                    case AmountSettingType.All:
                                        value = "全";
                                        break;
                                    case AmountSettingType.FixAmount:
                                        // FixAmount ignores capacity and rounds the fixed amount
                                        // up. Amount must hold a value, or Nullable.Value throws
                                        // InvalidOperationException.
                                        value = Math.Ceiling(setting.Amount.Value).ToString();
                                        break;
                                    case AmountSettingType.Multiple:
                                        // Capacity times multiple is rounded up, then raised to
                                        // MinAmount. For example, 120 × 0.05 = 6, and with
                                        // MinAmount 8 the total becomes 8. MinAmount itself is not
                                        // rounded.
                                        double totalAmount = Math.Ceiling(amount * setting.Multiple.Value);
                                        if (setting.MinAmount.HasValue)
                                        {
                                            if (totalAmount < setting.MinAmount.Value)
                                            {
                                                totalAmount = setting.MinAmount.Value;
                                            }
                                        }
                                        value = totalAmount.ToString();
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException("Type");
                                }
                            }
                        }
                        else
                        {
                            // With labelled capacities, only settings whose key also appears in
                            // the capacity take part. Settings for other parts, and null settings,
                            // are left out.
                            List<KeyValuePair<string, AmountSetting>> settings
                                = CollectionUtils.FindAll(project.PartTotalSettings, m => m.Value != null && capacityAmounts.ContainsKey(m.Key));
                            if (settings?.Count > 0)
                            {
                                if (CollectionUtils.Any(settings, m => m.Value.Type == AmountSettingType.All))
                                {
                                    value = "全";
                                }
                                else
                                {
                                    // Sums per-key contributions and rounds once at the end. For
                                    // example, with A = 100 (Multiple 0.1, min 5 → 10) and B = 50
                                    // (FixAmount 3), the total is 13. Unlike the single-key
                                    // branch, each Multiple is clamped before any rounding.
                                    double totalAmount = 0;
                                    foreach (var pair in settings)
                                    {
                                        switch (pair.Value.Type)
                                        {
                                            case AmountSettingType.FixAmount:
                                                totalAmount += pair.Value.Amount.Value;
                                                break;
                                            case AmountSettingType.Multiple:
                                                double amount = pair.Value.Multiple.Value * capacityAmounts[pair.Key];
                                                if (pair.Value.MinAmount.HasValue)
                                                {
                                                    if (amount < pair.Value.MinAmount.Value)
                                                    {
                                                        amount = pair.Value.MinAmount.Value;
                                                    }
                                                }
                                                totalAmount += amount;
                                                break;
                                            default:
                                                // All entries were excluded by the check above, so
                                                // only an unknown setting type reaches this case.
                                                throw new ArgumentOutOfRangeException("Type");
                                        }
                                    }
                                    value = Math.Ceiling(totalAmount).ToString();
                                }
                            }
                        }
                        CellUtils.SetCellString(cell, project.TotalPosition, value);
                    }

                    // Check-amount texts follow the same key rules as the total, but they use
                    // PartCheckAmountSettings.
                    if (capacityAmounts.Count == 1 && capacityAmounts.ContainsKey(string.Empty))
                    {
                        if (project.PartCheckAmountSettings != null && project.PartCheckAmountSettings.ContainsKey(string.Empty))
                        {
                            double amount = capacityAmounts[string.Empty];
                            AmountSetting setting = project.PartCheckAmountSettings[string.Empty];
                            // An All setting marks the whole row as fully inspected and passed.
                            if (setting.Type == AmountSettingType.All)
                            {
                                totalText = "全";
                                checkAmountText = "全";
                                recordText = "√";
                                resultText = "√";
                            }
                            else if (setting.Type == AmountSettingType.FixAmount || setting.Type == AmountSettingType.Multiple)
                            {
                                // FixAmount takes the amount as is; Multiple scales the capacity
                                // and is raised to MinAmount. The result is rounded up once. For
                                // example, 200 × 0.03 = 6, and with min 10 it becomes 10.
                                double checkAmount;
                                if(setting.Type == AmountSettingType.FixAmount)
                                {
                                    checkAmount = setting.Amount.Value;
                                }
                                else
                                {
                                    checkAmount = setting.Multiple.Value * amount; 
                                    if (setting.MinAmount.HasValue)
                                    {
                                        if (checkAmount < setting.MinAmount.Value)
                                        {
                                            checkAmount = setting.MinAmount.Value;
                                        }
                                    }
                                }
                                checkAmount = Math.Ceiling(checkAmount);
                                // checkAmount is already whole, so both texts carry the same
                                // integer string.
                                totalText = Math.Ceiling(checkAmount).ToString();
                                checkAmountText = Math.Ceiling(checkAmount).ToString();
                                if (random)
                                {
                                    int passPercent;
                                    double passAmount;
                                    double notPassAmount;
                                    // Primary projects always report every checked item as passed,
                                    // at 100%.
                                    if (project.IsPrimary)
                                    {
                                        passAmount = checkAmount;
                                        notPassAmount = 0;
                                        passPercent = 100;
                                    }
                                    else
                                    {
                                        // The drawn percent is applied to the check amount and
                                        // rounded up. For example, with 90% and 20 items, 18 pass
                                        // and 2 fail. The shown percent is recomputed from the
                                        // rounded count: 93% of 8 gives 7.44, rounded to 8, so
                                        // 100% is reported. The function is invoked once per
                                        // project.
                                        passAmount = Convert.ToInt32(Math.Ceiling((getPassPercentFunc.Invoke() * checkAmount) / 100));
                                        notPassAmount = checkAmount - passAmount;
                                        // A zero check amount would give 0/0 = NaN, which
                                        // Convert.ToInt32 rejects with OverflowException, so the
                                        // code reports 0% instead.
                                        passPercent = checkAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmount * 100 / checkAmount));
                                    }
                                    resultText = string.Format("{0}%", passPercent);
                                    // Fills recordFormat's four placeholders with the check
                                    // amount, the percent with a % sign, the failed count and the
                                    // passed count. A null format gives a null record.
                                    recordText = recordFormat?.Replace("{总数}", checkAmount.ToString())?.Replace("{合格率}", string.Format("{0}%", passPercent))?.Replace("{不合格数}", notPassAmount.ToString())?.Replace("{合格数}", passAmount.ToString());
                                }
                                else
                                {
                                    // Outside random mode, the result is blank and the record
                                    // shows only the check amount. The other three placeholders
                                    // are each replaced by a single space.
                                    resultText = string.Empty;
                                    recordText = recordFormat?.Replace("{总数}", checkAmount.ToString())?.Replace("{合格率}", " ")?.Replace("{不合格数}", " ")?.Replace("{合格数}", " ");
                                }
                            }
                            else
                            {
                                throw new ArgumentOutOfRangeException("Type");
                            }
                        }
                        else
                        {
                            // Without an empty-key check setting, all four texts are null and are
                            // written as null below.
                            totalText = null;
                            checkAmountText = null;
                            recordText = null;
                            resultText = null;
                        }
                    }
                    else
                    {
                        // For labelled capacities, keys are matched against the capacity just as
                        // for the total cell.
                        List<KeyValuePair<string, AmountSetting>> settings
                            = CollectionUtils.FindAll(project.PartCheckAmountSettings, m => m.Value != null && capacityAmounts.ContainsKey(m.Key));
                        if (settings?.Count > 0)
                        {
                            if (CollectionUtils.Any(settings, m => m.Value.Type == AmountSettingType.All))
                            {
                                totalText = "全";
                                checkAmountText = "全";
                                recordText = "√";
                                resultText = "√";
                            }
                            else
                            {
                                // Per-key sums work as in the total calculation: each Multiple is
                                // clamped to its MinAmount, and the sum is rounded up once.
                                double checkAmount = 0;
                                foreach (var pair in settings)
                                {
                                    switch (pair.Value.Type)
                                    {
                                        case AmountSettingType.FixAmount:
                                            checkAmount += pair.Value.Amount.Value;
                                            break;
                                        case AmountSettingType.Multiple:
                                            double amount = pair.Value.Multiple.Value * capacityAmounts[pair.Key];
                                            if (pair.Value.MinAmount.HasValue)
                                            {
                                                if (amount < pair.Value.MinAmount.Value)
                                                {
                                                    amount = pair.Value.MinAmount.Value;
                                                }
                                            }
                                            checkAmount += amount;
                                            break;
                                        default:
                                            throw new ArgumentOutOfRangeException("Type");
                                    }
                                }
                                checkAmount = Math.Ceiling(checkAmount);
                                totalText = checkAmount.ToString();
                                checkAmountText = checkAmount.ToString();
                                if (random)
                                {
                                    int passPercent;
                                    double passAmount;
                                    double notPassAmount;
                                    if (project.IsPrimary)
                                    {
                                        passAmount = checkAmount;
                                        notPassAmount = 0;
                                        passPercent = 100;
                                    }
                                    else
                                    {
                                        passAmount = Convert.ToInt32(Math.Ceiling((getPassPercentFunc.Invoke() * checkAmount) / 100));
                                        notPassAmount = checkAmount - passAmount;
                                        // Same zero guard as in the single-key branch: 0/0 would
                                        // be NaN, which Convert.ToInt32 rejects.
                                        passPercent = checkAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmount * 100 / checkAmount));
                                    }
                                    resultText = string.Format("{0}%", passPercent);
                                    recordText = recordFormat?.Replace("{总数}", checkAmount.ToString())?.Replace("{合格率}", string.Format("{0}%", passPercent))?.Replace("{不合格数}", notPassAmount.ToString())?.Replace("{合格数}", passAmount.ToString());
                                }
                                else
                                {
                                    resultText = string.Empty;
                                    recordText = recordFormat?.Replace("{总数}", checkAmount.ToString())?.Replace("{合格率}", " ")?.Replace("{不合格数}", " ")?.Replace("{合格数}", " ");
                                }
                            }
                        }
                        else
                        {
                            totalText = null;
                            checkAmountText = null;
                            recordText = null;
                            resultText = null;
                        }
                    }
                    // The minimum-check cell receives checkAmountText and the check-amount cell
                    // receives totalText; in every branch both hold the same value. Any position
                    // that is null is skipped.
                    if (project.MinCheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.MinCheckAmountPosition, checkAmountText);
                    }
                    if (project.CheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.CheckAmountPosition, totalText);
                    }
                    if (project.RecordPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.RecordPosition, recordText);
                    }
                    if (project.ResultPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.ResultPosition, resultText);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the position exists and its cell holds any non-blank text, numeric or
        /// not.
        /// </summary>
        private static bool CheckPositionHasContext(AxCELL50Lib.AxCell cell, CellPosition position)
        {
            if (position != null)
            {
                if (!StringUtils.IsNullOrWhiteSpace(CellUtils.GetCellString(cell, position)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike CheckPositionHasContext, returns true only for text that double.TryParse accepts
        /// under the current culture. Marker text such as the full-inspection sign therefore counts
        /// as no number.
        /// </summary>
        private static bool CheckPositionIsNumber(AxCELL50Lib.AxCell cell, CellPosition position)
        {
            if (position != null)
            {
                string text = CellUtils.GetCellString(cell, position);
                if (!StringUtils.IsNullOrWhiteSpace(text))
                {
                    double value;
                    if (double.TryParse(text, out value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 改变容量
        /// </summary>
        private void ChangeCapacity(
            AxCELL50Lib.AxCell cell, 
            JianV4Model jianV4, 
            bool random,
            XFunc<int> getPassPercentFunc,
            string recordFormat)
        {
            // A blank capacity means no rebuild at all.
            string capacityText = CellUtils.GetCellString2(cell, jianV4.CapacityPosition);
            if (StringUtils.IsNullOrWhiteSpace(capacityText))
            {
                return;
            }

            // Looks only at total and minimum-check cells, stopping at the first project that has
            // text in either.
            bool existContext = false;
            foreach (var p in jianV4.Projects)
            {
                if (CheckPositionHasContext(cell, p.TotalPosition))
                {
                    existContext = true;
                    break;
                }
                if (CheckPositionHasContext(cell, p.MinCheckAmountPosition))
                {
                    existContext = true;
                    break;
                }
            }

            BuildRange buildRange;
            // If rows already hold content and the capacity has labelled parts, every row is
            // rebuilt. If it has only an unlabelled value, or cannot be parsed, only rows with
            // numeric cells are rebuilt, which leaves text rows unchanged. With no content
            // anywhere, every row is built.
            if (existContext)
            {
                Dictionary<string, double> capacityAmounts = AnayleCapacity(capacityText);
                if (capacityAmounts != null 
                    && (
                        (capacityAmounts.Count > 1) 
                        || (capacityAmounts.Count == 1 && !capacityAmounts.ContainsKey(string.Empty))
                        ))
                {
                    buildRange = BuildRange.Full;
                }
                else
                {
                    buildRange = BuildRange.HasContext;
                }
            }
            else
            {
                buildRange = BuildRange.Full;
            }

            // BuildProjectData reads and parses the capacity cell again itself rather than reusing
            // the values parsed here.
            BuildProjectData(buildRange, cell, jianV4, random, getPassPercentFunc, recordFormat);
        }

        private void ChangeCheckAmount(
            AxCELL50Lib.AxCell cell,
            Project project,
            bool random,
            XFunc<int> getPassPercentFunc,
            string recordFormat)
        {
            // Without a record or result position there is nothing to write, so the edit is
            // ignored.
            if (project.ResultPosition == null && project.RecordPosition == null)
            {
                return;
            }

            // The check amount is taken as the user typed it. Non-numeric text ends the method,
            // and a fractional value is used without rounding.
            string checkAmountText = CellUtils.GetCellString2(cell, project.CheckAmountPosition);
            if (StringUtils.IsNullOrWhiteSpace(checkAmountText))
            {
                return;
            }

            double checkAmount;
            if (!double.TryParse(checkAmountText, out checkAmount))
            {
                return;
            }

            string recordText;
            string resultText;
            if (random)
            {
                int passPercent;
                double passAmount;
                double notPassAmount;
                if (project.IsPrimary)
                {
                    passAmount = checkAmount;
                    notPassAmount = 0;
                    passPercent = 100;
                }
                else
                {
                    // Same pass calculation as in BuildProjectData. For example, 30 items at a
                    // drawn 85% gives ceil(25.5) = 26 passed, 4 failed and ceil(86.67) = 87%.
                    passAmount = Convert.ToInt32(Math.Ceiling((checkAmount * getPassPercentFunc.Invoke()) / 100));
                    notPassAmount = checkAmount - passAmount;
                    passPercent = checkAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmount * 100 / checkAmount));
                }

                resultText = string.Format("{0}%", passPercent);
                recordText = recordFormat?.Replace("{总数}", checkAmount.ToString())?.Replace("{合格率}", string.Format("{0}%", passPercent))?.Replace("{不合格数}", notPassAmount.ToString())?.Replace("{合格数}", passAmount.ToString());
            }
            else
            {
                resultText = string.Empty;
                recordText = recordFormat?.Replace("{总数}", checkAmount.ToString())?.Replace("{合格率}", " ")?.Replace("{不合格数}", " ")?.Replace("{合格数}", " ");
            }

            // Only the record and result cells change; the total and minimum-check cells are left
            // as they are.
            if (project.RecordPosition != null)
            {
                CellUtils.SetCellString(cell, project.RecordPosition, recordText);
            }
            if (project.ResultPosition != null)
            {
                CellUtils.SetCellString(cell, project.ResultPosition, resultText);
            }
        }

        private void ChangeRecord(AxCELL50Lib.AxCell cell, Project project, bool random, string recordFormat)
        {
            // Reads the edited record and recovers its numbers by matching it against
            // recordFormat. Nothing is written if the record is blank or there is no result cell.
            string recordText = CellUtils.GetCellString2(cell, project.RecordPosition);
            if (StringUtils.IsNullOrWhiteSpace(recordText))
            {
                return;
            }
            if (project.ResultPosition == null)
            {
                return;
            }

            double? total, pass, notPass;
            int? passPercent;
            // Any of the four outputs may come back without a value; the branches below fall back
            // accordingly.
            JianCheckResultUtils.GetNumberFromContent(
                recordFormat, recordText, out total, out pass, out notPass, out passPercent);
            if (total.HasValue && pass.HasValue)
            {
                // Total and pass count take precedence over a parsed percent. For example, total
                // 20 and pass 17 give ceil(85) = 85%. A zero total gives 0% instead of dividing.
                double calcPassPercent = (total == 0 ? 0 : Math.Ceiling(pass.Value * 100 / total.Value));
                CellUtils.SetCellString(cell, project.ResultPosition, string.Format("{0}%", calcPassPercent));
            }
            else if (passPercent.HasValue)
            {
                // Used only when the counts are incomplete. If the percent is also missing, the
                // result cell keeps its old text.
                CellUtils.SetCellString(cell, project.ResultPosition, string.Format("{0}%", passPercent));
            }
        }

        internal enum BuildRange
        {
            /// <summary>
            /// Rebuilds every project, whatever its current cell contents.
            /// </summary>
            Full,
            /// <summary>
            /// [要求] 有数值的那些项目
            /// </summary>
            HasContext,
            /// <summary>
            /// [要求] 选择了的区域
            /// </summary>
            Selected,
        }

        public void Handle(JianV4CellChangeCommand command)
        {
            // The model is read from the cell itself. Without it, a capacity position or any
            // projects, the change is ignored.
            JianV4Model jianV4 = JianV4Model.GetJianV4Model(command.Cell);
            if (jianV4 == null)
            {
                return;
            }
            if (jianV4.CapacityPosition == null)
            {
                return;
            }
            if (jianV4.Projects == null || jianV4.Projects.Count == 0)
            {
                return;
            }

            CellPosition changePosition = command.ChangePosition;
            // A capacity change takes priority and reworks the whole form. Any other change is
            // matched against each project's positions.
            if (jianV4.CapacityPosition.EqualPosition(changePosition))
            {
                // 改变了容量
                ChangeCapacity(command.Cell, jianV4, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
            }
            else
            {
                // Every project is checked, so a position shared by several projects updates each
                // of them. If it matches both the check amount and the record of one project, the
                // check-amount update runs first and the record update then reads the freshly
                // written record.
                foreach (var p in jianV4.Projects)
                {
                    if (changePosition.EqualPosition(p.CheckAmountPosition))
                    {
                        ChangeCheckAmount(command.Cell, p, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
                    }
                    if (changePosition.EqualPosition(p.RecordPosition))
                    {
                        ChangeRecord(command.Cell, p, command.BuildRandom, command.CheckRecordFormatContent);
                    }
                }
            }
        }
    }
}
