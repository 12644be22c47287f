/*
 * Recalculates the linked cells of an inspection sheet hosted in an AxCell control whenever one
 * cell changes. Handle loads the JianV3Model from the control and routes the change. A change to
 * the capacity cell goes through ChangeCapacity, which picks a BuildRange and calls
 * BuildProjectData to fill the sample, check-amount, record and result cells of each chosen
 * project. A change to one project's sample, check-amount or record cell only recomputes the cells
 * that follow from it. Amounts come from the parsed capacity and each project's Fixed, Count or
 * Multiple setting, and pass counts come from a percent callback when random filling is on.
 */
using NY.Cell;
using System;
using System.Collections.Generic;
using NY.Common.Models;
using System.Linq;
using AxCELL50Lib;
using NY.Cell.Core;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Utils;
using WELMEREL.Cell.Commands;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.Utils;
using DalveMex.CellCommandHandlesr.Utils;
using CommonUtils = WELMEREL.Cell.Utils.CommonUtils;
using NY.Common.Delegates;

namespace DalveMex.CellCommandHandlesr
{
    /// <summary>
    /// Handles JianV3CellChangeCommand. All cell reads and writes go straight to the control passed
    /// in the command, and nothing is kept between calls apart from the injected sender.
    /// </summary>
    public class JianV3CommandHanlders : ICommandHandler<JianV3CellChangeCommand>
    {
        private ICommandSender _commandSender;
        public JianV3CommandHanlders(ICommandSender commandSender)
        {
            this._commandSender = commandSender;
        }

        /// <summary>
        /// Turns the amount-and-unit map from CommonUtils into a key-to-amount map and drops the
        /// units and any null key. It returns null when the parser returns null, and an empty map
        /// when nothing was parsed. Callers treat the empty-string key as a capacity with no type
        /// label.
        /// </summary>
        private static Dictionary<string, double> AnayleCapacity(string capacityText)
        {
            Dictionary<string, XTuple<double, string>> values = CommonUtils.AnayleCapacityAmountAndUnit(capacityText);
            if (values != null)
            {
                Dictionary<string, double> result = new Dictionary<string, double>();
                foreach (var pair in values)
                {
                    if (pair.Key != null)
                    {
                        if (!result.ContainsKey(pair.Key))
                        {
                            result.Add(pair.Key, pair.Value.Item1);
                        }
                    }
                }
                return result;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Full fills every project. HasContext only fills projects whose sample, minimum-check or
        /// check cell already holds a number. Selected only fills projects whose record cell lies
        /// inside the current selection.
        /// </summary>
        internal enum BuildRange
        {
            Full,
            HasContext,
            Selected
        }
        /// <summary>
        /// Fills the five output cells of each project in range from the capacity cell. It returns
        /// without writing anything when the capacity text is blank or parses to no entries. Throws
        /// ArgumentOutOfRangeException for an unknown range or amount type.
        /// </summary>
        internal static void BuildProjectData(BuildRange range, AxCell cell, JianV3Model jianV3, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            string capacityText = CellUtils.GetCellString2(cell, jianV3.CapacityPosition);
            if (StringUtils.IsNullOrWhiteSpace(capacityText))
            {
                return;
            }
            Dictionary<string, double> capacityDic = AnayleCapacity(capacityText);
            if (capacityDic == null || capacityDic.Count == 0)
            {
                return;
            }
            // When both labelled and unlabelled amounts exist, the unlabelled one is removed, so
            // only labelled amounts take part. For example {"":10, "A":5} becomes {"A":5}. Because
            // of this, the single-unlabelled case further down can only match when it was the sole
            // entry.
            if (capacityDic.Count > 1)
            {
                if (capacityDic.ContainsKey(string.Empty))
                {
                    capacityDic.Remove(string.Empty);
                }
            }
            CellArea area = null;
            if (range == BuildRange.Selected)
            {
                // The selection is read once before the loop and is used only by the Selected
                // case.
                area = CellUtils.GetSelectedArea(cell);
            }
            foreach (Project project in jianV3.Projects)
            {
                bool ok;
                switch (range)
                {
                    case BuildRange.Full:
                        ok = true;
                        break;
                    case BuildRange.HasContext:
                        // The "全" marker written for Fixed settings does not parse as a double, so
                        // a project that only holds such markers does not count as having content
                        // here.
                        if (CheckPositionIsNumber(cell, project.SamplePosition) || CheckPositionIsNumber(cell, project.MinCheckAmountPosition) || CheckPositionIsNumber(cell, project.CheckAmountPosition))
                        {
                            ok = true;
                        }
                        else
                        {
                            ok = false;
                        }
                        break;
                    case BuildRange.Selected:
                        // Projects without a record cell can never be chosen in Selected mode.
                        if (project.RecordPosition != null && CellUtils.CheckAreaIncludePostion(area, project.RecordPosition))
                        {
                            ok = true;
                        }
                        else
                        {
                            ok = false;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(range));
                }
                if (!ok)
                {
                    continue;
                }

                // A project with neither setting is left untouched in every range.
                if (project.SampleAmountSetting == null && project.CheckAmountSetting == null)
                {
                    continue;
                }
                // Only when both settings are Fixed are the markers written without looking at the
                // capacity. If just one setting is Fixed, the project goes through the computed
                // branch below.
                if (project.SampleAmountSetting?.Type == AmountSettingType.Fixed
                    && project.CheckAmountSetting?.Type == AmountSettingType.Fixed)
                {
                    if (project.SamplePosition != null)
                    {
                        CellUtils.SetCellString(cell, project.SamplePosition, "全");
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
                    double baseCapacity = 0;
                    int baseCapacityCount = 0;
                    // The base capacity is either the lone unlabelled amount, counted as one unit,
                    // or the sum of the labelled amounts whose key is in
                    // RelationCapacityTypeNames. For example, {A:3, B:4} with both names listed
                    // gives baseCapacity 7 and baseCapacityCount 2. A null name list matches
                    // nothing.
                    if (capacityDic.Count == 1 && capacityDic.ContainsKey(string.Empty))
                    {
                        baseCapacity = capacityDic[string.Empty];
                        baseCapacityCount = 1;
                    }
                    else
                    {
                        foreach (KeyValuePair<string, double> pair in capacityDic)
                        {
                            if (project.RelationCapacityTypeNames?.Contains(pair.Key) ?? false)
                            {
                                baseCapacity += pair.Value;
                                baseCapacityCount++;
                            }
                        }
                    }
                    string sample;
                    string minCheck;
                    string check;
                    string record;
                    string result;
                    // If no capacity matched, or the sum is not positive, every value is empty, so
                    // all five cells of the project get cleared.
                    if (baseCapacity <= 0)
                    {
                        sample = project.SampleAmountSetting?.Type == AmountSettingType.Fixed ? "" : string.Empty;
                        minCheck = project.CheckAmountSetting?.Type == AmountSettingType.Fixed ? "" : string.Empty;
                        check = project.CheckAmountSetting?.Type == AmountSettingType.Fixed ? "" : string.Empty;
                        record = project.CheckAmountSetting?.Type == AmountSettingType.Fixed ? "" : string.Empty;
                        result = project.CheckAmountSetting?.Type == AmountSettingType.Fixed ? "" : string.Empty;
                    }
                    else
                    {
                        //设置样品量
                        if (project.SampleAmountSetting != null)
                        {
                            if (project.SampleAmountSetting.Type == AmountSettingType.Fixed)
                            {
                                sample = "全";
                            }
                            else if (project.SampleAmountSetting.Type == AmountSettingType.Count)
                            {
                                // Count multiplies the per-unit Amount by the number of matched
                                // capacity entries and rounds up. For example, Amount 1.5 with two
                                // entries gives 3. Amount.Value throws InvalidOperationException
                                // if Amount is null.
                                sample = Math.Ceiling(project.SampleAmountSetting.Amount.Value * baseCapacityCount).ToString();
                            }
                            else if (project.SampleAmountSetting.Type == AmountSettingType.Multiple)
                            {
                                // Multiple scales the base capacity and rounds up, then raises the
                                // result to MinAmount if it is lower. For example, 7 × 0.2 = 1.4
                                // becomes 2, and with MinAmount 3 it becomes 3.
                                double number = Math.Ceiling(baseCapacity * project.SampleAmountSetting.Multiple.Value);
                                if (project.SampleAmountSetting.MinAmount != null && number < project.SampleAmountSetting.MinAmount)
                                {
                                    number = project.SampleAmountSetting.MinAmount.Value;
                                }
                                sample = number.ToString();
                            }
                            else
                            {
                                throw new ArgumentOutOfRangeException("Type");
                            }
                        }
                        else
                        {
                            sample = string.Empty;
                        }
                        if (project.CheckAmountSetting != null)
                        {
                            // A Fixed check setting writes the full markers into the check, record
                            // and result cells even when the sample amount was computed.
                            if (project.CheckAmountSetting.Type == AmountSettingType.Fixed)
                            {
                                minCheck = "全";
                                check = "全";
                                record = "√";
                                result = "√";
                            }
                            else
                            {
                                double checkAmount;
                                if (project.CheckAmountSetting.Type == AmountSettingType.Count)
                                {
                                    checkAmount = Math.Ceiling(project.CheckAmountSetting.Amount.Value * baseCapacityCount);
                                }
                                else if (project.CheckAmountSetting.Type == AmountSettingType.Multiple)
                                {
                                    checkAmount = Math.Ceiling(baseCapacity * project.CheckAmountSetting.Multiple.Value);
                                    if (project.CheckAmountSetting.MinAmount != null && checkAmount < project.CheckAmountSetting.MinAmount.Value)
                                    {
                                        checkAmount = project.CheckAmountSetting.MinAmount.Value;
                                    }
                                }
                                else
                                {
                                    throw new ArgumentOutOfRangeException("Type");
                                }
                                //这里需要注意
                                checkAmount = Math.Ceiling(checkAmount);
                                minCheck = checkAmount.ToString();
                                check = checkAmount.ToString();
                                if (random)
                                {
                                    int percent;
                                    double passCount;
                                    double noPassCount;
                                    // Characteristic projects always pass in full at 100% and
                                    // never call the percent callback.
                                    if (project.Type == ProjectType.Characteristic)
                                    {
                                        passCount = checkAmount;
                                        noPassCount = 0;
                                        percent = 100;
                                    }
                                    else
                                    {
                                        int passPercent = getPassPercentFunc.Invoke();
                                        // The callback's integer percent is applied to the check
                                        // amount and rounded up. For example, 20 at 90% gives 18
                                        // passed and 2 failed, and the recomputed percent is
                                        // ceil(1800/20) = 90. For 7 at 90%, 6.3 rounds up to 7
                                        // passed, so the result shows 100%.
                                        passCount = Convert.ToInt32(Math.Ceiling(passPercent * checkAmount / 100));
                                        noPassCount = checkAmount - passCount;
                                        // The zero guard keeps a check amount of 0 from dividing
                                        // by zero, and it reports 0%.
                                        percent = checkAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passCount * 100 / checkAmount));
                                    }
                                    result = $"{percent}%";
                                    // The "{总数}" placeholder receives the total, "{合格率}" the
                                    // percent, "{不合格数}" the failed count and "{合格数}" the passed
                                    // count. If the format is null, record stays null.
                                    record = recordFormat?.Replace("{总数}", checkAmount.ToString())
                                        ?.Replace("{合格率}", $"{percent}%")
                                        ?.Replace("{不合格数}", noPassCount.ToString())
                                        ?.Replace("{合格数}", passCount.ToString());
                                }
                                else
                                {
                                    // Without random filling the result is blank. The template
                                    // keeps only the total, and the other placeholders each become
                                    // a single space.
                                    result = string.Empty;
                                    record = recordFormat?.Replace("{总数}", checkAmount.ToString())
                                        ?.Replace("{合格率}", " ")
                                        ?.Replace("{不合格数}", " ")
                                        ?.Replace("{合格数}", " ");
                                }
                            }
                        }
                        else
                        {
                            minCheck = string.Empty;
                            check = string.Empty;
                            record = string.Empty;
                            result = string.Empty;
                        }
                    }
                    //填入数据
                    if (project.SamplePosition != null)
                    {
                        // Each value is written only where the project defines that position, and
                        // cells that are not defined are skipped.
                        CellUtils.SetCellString(cell, project.SamplePosition, sample);
                    }
                    if (project.MinCheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.MinCheckAmountPosition, minCheck);
                    }
                    if (project.CheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.CheckAmountPosition, check);
                    }
                    if (project.RecordPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.RecordPosition, record);
                    }
                    if (project.ResultPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.ResultPosition, result);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-null position whose cell text is not null or whitespace. Any
        /// text counts, numeric or not.
        /// </summary>
        private static bool CheckPositionHasContext(AxCell cell, CellPosition position)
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
        /// Returns true only when the position exists and its text parses with Double.TryParse
        /// under the current culture. Blank or unparseable text gives false.
        /// </summary>
        private static bool CheckPositionIsNumber(AxCell cell, CellPosition position)
        {
            if (position != null)
            {
                string text = CellUtils.GetCellString(cell, position);
                if (!StringUtils.IsNullOrWhiteSpace(text))
                {
                    double result;
                    return Double.TryParse(text, out result);
                }
            }
            return false;
        }
        /// <summary>
        /// Decides how much of the sheet to rebuild after the capacity changes. If no project has
        /// text in its sample or minimum-check cell, all projects are filled. If some do, all
        /// projects are still filled when the capacity has labelled entries. Otherwise only
        /// projects already holding numbers are refilled. An unparseable capacity leads to
        /// HasContext, and BuildProjectData then returns early.
        /// </summary>
        private void ChangeCapacity(AxCell cell, JianV3Model jianV3, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            string capacityText = CellUtils.GetCellString2(cell, jianV3.CapacityPosition);
            if (StringUtils.IsNullOrWhiteSpace(capacityText))
            {
                return;
            }
            bool checkHasContext = false;
            // The scan stops at the first project with any text in either cell.
            foreach (Project project in jianV3.Projects)
            {
                if (CheckPositionHasContext(cell, project.SamplePosition))
                {
                    checkHasContext = true;
                    break;
                }
                if (CheckPositionHasContext(cell, project.MinCheckAmountPosition))
                {
                    checkHasContext = true;
                    break;
                }
            }
            BuildRange buildRange;
            if (checkHasContext)
            {
                //解析数据
                Dictionary<string, double> capacityDic = AnayleCapacity(capacityText);
                if (capacityDic != null && (capacityDic.Count > 1 || (capacityDic.Count == 1 && !capacityDic.ContainsKey(string.Empty))))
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
            BuildProjectData(buildRange, cell, jianV3, random, getPassPercentFunc, recordFormat);
        }
        /// <summary>
        /// Runs when the user edits a sample amount. It works back from that amount to a base
        /// capacity and rewrites the check, record and result cells, but not the sample cell
        /// itself. It does nothing unless both settings exist, the check setting is not Fixed, and
        /// the cell holds a number.
        /// </summary>
        private void ChangeSampleAmount(AxCell cell, Project project, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            //如果计划最小抽检量未按照百分比设置，那么更改样品量不需要填写最小抽检量设置
            if (project.CheckAmountSetting == null)
            {
                return;
            }
            if (project.CheckAmountSetting.Type == AmountSettingType.Fixed)
            {
                return;
            }
            //如果样品量设置为空，那么不需要动任何东西
            if (project.SampleAmountSetting == null)
            {
                return;
            }
            string cellSampleAmountText = CellUtils.GetCellString2(cell, project.SamplePosition);
            if (StringUtils.IsNullOrWhiteSpace(cellSampleAmountText))
            {
                return;
            }
            double sampleAmount;
            // A "全" marker in the sample cell fails to parse, so a Fixed sample setting stops
            // here.
            if (!Double.TryParse(cellSampleAmountText, out sampleAmount))
            {
                return;
            }
            double baseCapacity;
            if (project.SampleAmountSetting.Type == AmountSettingType.Multiple)
            {
                // For example, a Multiple of 0.5 and an entered 10 give a base of 20. A check
                // Multiple of 0.1 then gives 2, and a MinAmount of 3 lifts it to 3. No rounding is
                // applied on this path, so a base of 25 with 0.1 writes 2.5.
                baseCapacity = sampleAmount / project.SampleAmountSetting.Multiple.Value;
            }
            else
            {
                // For any other sample setting the entered amount is itself used as the base.
                baseCapacity = sampleAmount;
            }

            double checkAmount;
            if (project.CheckAmountSetting.Type == AmountSettingType.Multiple)
            {
                checkAmount = baseCapacity * project.CheckAmountSetting.Multiple.Value;
                if (project.CheckAmountSetting.MinAmount != null && checkAmount < project.CheckAmountSetting.MinAmount.Value)
                {
                    checkAmount = project.CheckAmountSetting.MinAmount.Value;
                }
            }
            else if (project.CheckAmountSetting.Type == AmountSettingType.Count)
            {
            //抽检量设置成数量就不需要更改数量了，但是数量需要填写出来
                checkAmount = project.CheckAmountSetting.Amount.Value;
            }
            else
            {
                throw new ArgumentOutOfRangeException("Type");
            }
            string record;
            string result;
            if (random)
            {
                int percent;
                double passCount;
                double noPassCount;
                if (project.Type == ProjectType.Characteristic)
                {
                    passCount = checkAmount;
                    noPassCount = 0;
                    percent = 100;
                }
                else
                {
                    int passPercent = getPassPercentFunc.Invoke();
                    // This is the same pass/fail split as in BuildProjectData: the pass count is
                    // rounded up and the percent is recomputed from it, with 0% when the check
                    // amount is 0.
                    passCount = Convert.ToInt32(Math.Ceiling(checkAmount * passPercent / 100));
                    noPassCount = checkAmount - passCount;
                    percent = checkAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passCount * 100 / checkAmount));
                }
                result = $"{percent}%";
                record = recordFormat?.Replace("{总数}", checkAmount.ToString())
                    ?.Replace("{合格率}", $"{percent}%")
                    ?.Replace("{不合格数}", noPassCount.ToString())
                    ?.Replace("{合格数}", passCount.ToString());
            }
            else
            {
                result = string.Empty;
                record = recordFormat?.Replace("{总数}", checkAmount.ToString())
                    ?.Replace("{合格率}", " ")
                    ?.Replace("{不合格数}", " ")
                    ?.Replace("{合格数}", " ");
            }
            if (project.MinCheckAmountPosition != null)
            {
                // The minimum-check and check cells both receive the same unrounded value.
                CellUtils.SetCellString(cell, project.MinCheckAmountPosition, checkAmount.ToString());
            }
            if (project.CheckAmountPosition != null)
            {
                CellUtils.SetCellString(cell, project.CheckAmountPosition, checkAmount.ToString());
            }
            if (project.RecordPosition != null)
            {
                CellUtils.SetCellString(cell, project.RecordPosition, record);
            }
            if (project.ResultPosition != null)
            {
                CellUtils.SetCellString(cell, project.ResultPosition, result);
            }
        }
        /// <summary>
        /// Runs when the user edits a check amount. It rebuilds the record and result from the
        /// typed number and does not read the project's amount settings. It returns early when the
        /// project has neither output cell or the text is not a number, which includes the "全"
        /// marker.
        /// </summary>
        private void ChangeCheckAmount(AxCell cell, Project project, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            if (project.ResultPosition == null && project.RecordPosition == null)
            {
                return;
            }
            string checkAmountText = CellUtils.GetCellString2(cell, project.CheckAmountPosition);
            if (StringUtils.IsNullOrWhiteSpace(checkAmountText))
            {
                return;
            }
            double checkAmount;
            if (!Double.TryParse(checkAmountText, out checkAmount))
            {
                return;
            }
            string record;
            string result;

            if (random)
            {
                int percent;
                double passCount;
                double noPassCount;
                if (project.Type == ProjectType.Characteristic)
                {
                    passCount = checkAmount;
                    noPassCount = 0;
                    percent = 100;
                }
                else
                {
                    int passPercent = getPassPercentFunc.Invoke();
                    passCount = Convert.ToInt32(Math.Ceiling(checkAmount * passPercent / 100));
                    noPassCount = checkAmount - passCount;
                    percent = checkAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passCount * 100 / checkAmount));
                }
                result = $"{percent}%";
                // Passed and failed counts are filled into the project's record template in the
                // same way as the other two builders.
                record = recordFormat?.Replace("{总数}", checkAmount.ToString())
                    ?.Replace("{合格率}", $"{percent}%")
                    ?.Replace("{不合格数}", noPassCount.ToString())
                    ?.Replace("{合格数}", passCount.ToString());
            }
            else
            {
                result = string.Empty;
                record = recordFormat?.Replace("{总数}", checkAmount.ToString())
                    ?.Replace("{合格率}", " ")
                    ?.Replace("{不合格数}", " ")
                    ?.Replace("{合格数}", " ");
            }
            if (project.RecordPosition != null)
            {
                CellUtils.SetCellString(cell, project.RecordPosition, record);
            }
            if (project.ResultPosition != null)
            {
                CellUtils.SetCellString(cell, project.ResultPosition, result);
            }
        }
        /// <summary>
        /// Runs when the user edits the record text. JianCheckResultUtils parses numbers back out
        /// of it using the same template, and the result cell is rewritten from them. The total and
        /// passed counts take priority. For example, a total of 3 with 2 passed gives ceil(66.67) =
        /// 67%. A parsed percent is used only when those counts are missing. If neither can be
        /// found, the result cell stays as it was.
        /// </summary>
        private void ChangeRecord(AxCell cell, Project project, bool random, string recordFormat)
        {
            string recordText = CellUtils.GetCellString2(cell, project.RecordPosition);
            if (StringUtils.IsNullOrWhiteSpace(recordText))
            {
                return;
            }
            if (project.ResultPosition == null)
            {
                return;
            }
            double? allAmount, passAmount, noPassAmount;
            int? percentAmount;
            JianCheckResultUtils.GetNumberFromContent(recordFormat, recordText, out allAmount, out passAmount, out noPassAmount, out percentAmount);
            if (allAmount != null && passAmount != null)
            {
                double percent = allAmount == 0 ? 0 : Math.Ceiling(passAmount.Value * 100 / allAmount.Value);
                CellUtils.SetCellString(cell, project.ResultPosition, $"{percent}%");
            }
            else if (percentAmount != null)
            {
                CellUtils.SetCellString(cell, project.ResultPosition, $"{percentAmount.Value}%");
            }
        }

        /// <summary>
        /// Entry point for a cell change. It ignores sheets that have no model, no capacity cell or
        /// no projects.
        /// </summary>
        public void Handle(JianV3CellChangeCommand command)
        {
            JianV3Model jianV3 = JianV3Model.GetJianV3Model(command.Cell);
            if (jianV3 == null)
            {
                return;
            }
            if (jianV3.CapacityPosition == null)
            {
                return;
            }
            if (jianV3.Projects == null || jianV3.Projects.Count == 0)
            {
                return;
            }
            CellPosition position = command.ChangePosition;
            // The capacity cell is checked first, so a project cell at the same position as the
            // capacity cell is never handled on its own.
            if (jianV3.CapacityPosition.EqualPosition(position))
            {
                ChangeCapacity(command.Cell, jianV3, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
            }
            else
            {
                // Every project is checked, so a position shared by several projects updates each
                // of them. Within one project the order is sample, then check amount, then record.
                foreach (Project project in jianV3.Projects)
                {
                    //如果样品量被修改，更改样品量
                    if (position.EqualPosition(project.SamplePosition))
                    {
                        ChangeSampleAmount(command.Cell, project, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
                    }
                    if (position.EqualPosition(project.CheckAmountPosition))
                    {
                        ChangeCheckAmount(command.Cell, project, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
                    }
                    if (position.EqualPosition(project.RecordPosition))
                    {
                        ChangeRecord(command.Cell, project, command.BuildRandom, command.CheckRecordFormatContent);
                    }
                }
            }
        }
    }
}
