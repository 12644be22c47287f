/*
 * Updates the sampling and inspection cells of a cell-based form whenever the lot capacity, a
 * project's sample capacity, its actual check amount or its check record text changes. Each
 * handler loads the JianModel for the cell, finds the project settings by name, and locates cells
 * through cell variables named like "样本容量[project]". It then reads, recomputes and writes those
 * cells. The capacity handler chooses which projects to rebuild and sends each one through
 * BuildJianProjectData. That method fills the sample capacity, the check amount, the check record
 * and the check result in one pass. The other handlers each recompute a narrower subset in place.
 * Formatted check records are produced by replacing the placeholders {总数}, {合格率}, {不合格数} and {合格数}
 * in a caller-supplied format string.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Utils;
using WELMEREL.Cell.Commands.JianV2;
using WELMEREL.Cell.Jian;
using DalveMex.CellCommandHandlesr.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalveMex.CellCommandHandlesr
{
    /// <summary>
    /// Handles four commands, one per Handle overload. Every handler returns without writing
    /// anything when the cell has no JianModel, when the named project is missing from
    /// ProjectSettings, or when a cell variable it depends on is absent.
    /// </summary>
    public class JianV2CommandHanlders :
        ICommandHandler<ChangeCapacityCommand>,
        ICommandHandler<ChangeCheckAmountCommand>,
        ICommandHandler<ChangeCheckRecordCommand>,
        ICommandHandler<ChangeSamplingAmountCommand>
    {
        private ICommandSender _commandSender;

        public JianV2CommandHanlders(ICommandSender commandSender)
        {
            this._commandSender = commandSender;
        }

        /// <summary>
        /// Rebuilds all derived cells for one project from the lot capacity. First it sets the
        /// sample capacity from SamplingAmountParameter. It then derives the check amount from
        /// CheckAmountParameter, and when buildRandom is set it also fills the pass and fail counts
        /// and the pass rate. Cells whose variable is not found are skipped one by one, so a form
        /// may define any subset of the five cells.
        /// </summary>
        internal static void BuildJianProjectData(AxCell cell, double capacityAmount, ProjectSettingModel projectSetting, bool buildRandom,
            XFunc<int> getPassPercentFunc, string checkRecordFormat)
        {
            // Each lookup may return null. The values are computed anyway, and only the final
            // writes are guarded, so a missing cell does not stop the other cells from being
            // filled.
            var samplingAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"最小抽样数量[{projectSetting.Name}]");
            var samplingSampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{projectSetting.Name}]");
            var checkRecordPos = CellUtils.GetCellPositionByCellVar(cell, $"检查记录[{projectSetting.Name}]");
            var checkResultPos = CellUtils.GetCellPositionByCellVar(cell, $"检查结果[{projectSetting.Name}]");
            var sampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"样本容量[{projectSetting.Name}]");

            string sampleAmountStr;
            // With a sample capacity cell, its value comes from SamplingAmountParameter and is
            // written immediately. Without one, the lot capacity itself is used as the base for a
            // Multiple check amount further down.
            if (sampleAmountPos != null)
            {
                // A null parameter gives a null Type, which falls to default, so the sample
                // capacity cell is cleared to an empty string.
                switch (projectSetting.SamplingAmountParameter?.Type)
                {
                    case AmountParameterType.All:
                        sampleAmountStr = "全";
                        break;
                    case AmountParameterType.Constant:
                        sampleAmountStr = projectSetting.SamplingAmountParameter?.Amount?.ToString();
                        break;
                    case AmountParameterType.Multiple:
                        if (projectSetting.SamplingAmountParameter?.Multiple != null)
                        {
                            // The capacity is scaled and rounded up, then raised to MinAmount when
                            // one is set. For example, capacity 45 with Multiple 0.1 gives
                            // Ceiling(4.5) = 5, and MinAmount 8 lifts it to 8.
                            var multipleAmount = Math.Ceiling(capacityAmount * (projectSetting.SamplingAmountParameter.Multiple).Value);
                            if (projectSetting.SamplingAmountParameter?.MinAmount != null)
                            {
                                multipleAmount = Math.Max(multipleAmount, (projectSetting.SamplingAmountParameter.MinAmount).Value);
                            }
                            sampleAmountStr = multipleAmount.ToString();
                        }
                        else
                        {
                            sampleAmountStr = string.Empty;
                        }
                        break;
                    default:
                        sampleAmountStr = string.Empty;
                        break;
                }
                CellUtils.SetCellString(cell, sampleAmountPos, sampleAmountStr);
            }
            else
            {
                // This string only feeds the Multiple check-amount branch below, where it is
                // parsed back with double.TryParse.
                sampleAmountStr = capacityAmount.ToString();
            }

            var originCheckRecord = checkRecordPos != null ? CellUtils.GetCellString(cell, checkRecordPos) : null;
            var checkRecord = (StringUtils.IsNullOrWhiteSpace(originCheckRecord))
                ? checkRecordFormat : checkRecordFormat;

            string checkAmountStr;
            string checkRecordText;
            string checkResult;

            // The check amount, record text and result are chosen here. In this method every
            // fallback branch writes "√" marks, whereas ChangeSamplingAmountCommand writes empty
            // strings in the same cases.
            switch (projectSetting.CheckAmountParameter?.Type)
            {
                // Full inspection writes "全" as the amount and "√" for both record and result, so
                // the record format is not used.
                case AmountParameterType.All:
                    checkAmountStr = "全";
                    checkRecordText = "√";
                    checkResult = "√";
                    break;

                case AmountParameterType.Constant:
                    if (projectSetting.CheckAmountParameter?.Amount != null)
                    {
                        var checkAmountVal = (projectSetting.CheckAmountParameter.Amount).Value;
                        checkAmountStr = checkAmountVal.ToString();
                        // In random mode the pass and fail counts and the percentage are filled
                        // in. Otherwise only the total is substituted into the record.
                        if (buildRandom)
                        {
                            double passAmountVal;
                            double failAmountVal;
                            int checkResultVal;
                            // A primary project always records every item as passed and a 100%
                            // result, whatever the pass percent function would return.
                            if (projectSetting.IsPrimary)
                            {
                                passAmountVal = checkAmountVal;
                                failAmountVal = 0;
                                checkResultVal = 100;
                            }
                            else
                            {
                                // getPassPercentFunc is called once for this project. The pass
                                // count is the total times that percent, rounded up, and the fail
                                // count is the remainder.
                                passAmountVal = Convert.ToInt32(Math.Ceiling(checkAmountVal * getPassPercentFunc() / 100));
                                failAmountVal = checkAmountVal - passAmountVal;
                                // The zero check keeps a zero amount from dividing by zero, and
                                // reports 0% in that case.
                                checkResultVal = checkAmountVal == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmountVal * 100 / checkAmountVal));
                            }
                            checkResult = string.Format("{0}%", checkResultVal);
                            // A null format string gives null record text, which is still written
                            // to the check record cell when that cell exists.
                            checkRecordText = checkRecord?.Replace("{总数}", checkAmountVal.ToString())
                                .Replace("{合格率}", string.Format("{0}%", checkResultVal))
                                .Replace("{不合格数}", failAmountVal.ToString())
                                .Replace("{合格数}", passAmountVal.ToString());
                        }
                        else
                        {
                            // Without random data the result is just "√". The three count
                            // placeholders become single spaces, leaving only the total filled.
                            checkResult = "√";
                            checkRecordText = checkRecord?.Replace("{总数}", checkAmountVal.ToString())
                                .Replace("{合格率}", " ")
                                .Replace("{不合格数}", " ")
                                .Replace("{合格数}", " ");
                        }
                    }
                    else
                    {
                        // Constant type without an Amount gives no count but still marks the
                        // record and result with "√".
                        checkAmountStr = string.Empty;
                        checkRecordText = "√";
                        checkResult = "√";
                    }
                    break;

                case AmountParameterType.Multiple:
                    if (projectSetting.CheckAmountParameter?.Multiple != null)
                    {
                        // The base here is the sample capacity computed above, or the lot capacity
                        // when no sample capacity cell exists. "全" or an empty string fails to
                        // parse, which sends control to the "√" fallback.
                        if (double.TryParse(sampleAmountStr, out var sampleAmountVal))
                        {
                            // Same rounding and minimum as the sample capacity: base 20, Multiple
                            // 0.15 gives Ceiling(3) = 3, and MinAmount 5 makes it 5.
                            var multipleAmount = Math.Ceiling(sampleAmountVal * (projectSetting.CheckAmountParameter.Multiple).Value);
                            if (projectSetting.CheckAmountParameter?.MinAmount != null)
                            {
                                multipleAmount = Math.Max(multipleAmount, (projectSetting.CheckAmountParameter.MinAmount).Value);
                            }
                            checkAmountStr = multipleAmount.ToString();
                            if (buildRandom)
                            {
                                double passAmountVal;
                                double failAmountVal;
                                int checkResultVal;
                                if (projectSetting.IsPrimary)
                                {
                                    passAmountVal = multipleAmount;
                                    failAmountVal = 0;
                                    checkResultVal = 100;
                                }
                                else
                                {
                                    // For example, an amount of 10 with a 85 percent pass rate
                                    // gives Ceiling(8.5) = 9 passed and 1 failed. The result is
                                    // then Ceiling(9 * 100 / 10) = 90%.
                                    passAmountVal = Convert.ToInt32(Math.Ceiling(multipleAmount * getPassPercentFunc() / 100));
                                    failAmountVal = multipleAmount - passAmountVal;
                                    checkResultVal = multipleAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmountVal * 100 / multipleAmount));
                                }
                                checkResult = string.Format("{0}%", checkResultVal);
                                checkRecordText = checkRecord?.Replace("{总数}", multipleAmount.ToString())
                                   .Replace("{合格率}", string.Format("{0}%", checkResultVal))
                                   .Replace("{不合格数}", failAmountVal.ToString())
                                   .Replace("{合格数}", passAmountVal.ToString());
                            }
                            else
                            {
                                checkResult = "√";
                                checkRecordText = checkRecord?.Replace("{总数}", multipleAmount.ToString())
                                   .Replace("{合格率}", " ")
                                   .Replace("{不合格数}", " ")
                                   .Replace("{合格数}", " ");
                            }
                        }
                        else
                        {
                            checkAmountStr = string.Empty;
                            checkRecordText = "√";
                            checkResult = "√";
                        }
                    }
                    else
                    {
                        checkAmountStr = string.Empty;
                        checkRecordText = "√";
                        checkResult = "√";
                    }
                    break;
                // An unset check parameter clears the amount, record and result cells.
                default:
                    checkAmountStr = string.Empty;
                    checkRecordText = string.Empty;
                    checkResult = string.Empty;
                    break;
            }

            // The same check amount is written to both the minimum and the actual sampling cells,
            // so the two always match after a rebuild.
            if (samplingAmountPos != null)
            {
                CellUtils.SetCellString(cell, samplingAmountPos, checkAmountStr);
            }

            if (samplingSampleAmountPos != null)
            {
                CellUtils.SetCellString(cell, samplingSampleAmountPos, checkAmountStr);
            }

            if (checkRecordPos != null)
            {
                CellUtils.SetCellString(cell, checkRecordPos, checkRecordText);
            }

            if (checkResultPos != null)
            {
                CellUtils.SetCellString(cell, checkResultPos, checkResult);
            }
        }

        /// <summary>
        /// Recomputes the check amount, record and result after the sample capacity cell of one
        /// project is edited. Unlike BuildJianProjectData, it reads the sample capacity from the
        /// cell rather than deriving it from the lot capacity. Every fallback here writes empty
        /// strings instead of "√", and non-primary pass counts are drawn at random rather than
        /// taken from a fixed percent.
        /// </summary>
        public void Handle(ChangeSamplingAmountCommand command)
        {
            var cell = command.Cell;
            var jianModel = JianModel.GetJianModel(cell);
            if (jianModel == null) return;

            var projectSetting = jianModel.ProjectSettings?.Find(m => m.Name == command.ProjectName);
            if (projectSetting == null) return;

            var sampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"样本容量[{command.ProjectName}]");
            // Without a sample capacity cell there is nothing to derive from, so the command does
            // nothing.
            if (sampleAmountPos == null) return;
            var sampleAmountStr = CellUtils.GetCellString2(cell, sampleAmountPos);

            var samplingAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"最小抽样数量[{command.ProjectName}]");
            var samplingSampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{command.ProjectName}]");
            var checkRecordPos = CellUtils.GetCellPositionByCellVar(cell, $"检查记录[{command.ProjectName}]");
            var checkResultPos = CellUtils.GetCellPositionByCellVar(cell, $"检查结果[{command.ProjectName}]");
            var originCheckRecord = checkRecordPos != null ? CellUtils.GetCellString(cell, checkRecordPos) : null;
            var checkRecord = (StringUtils.IsNullOrWhiteSpace(originCheckRecord))
                ? command.CheckRecordFormatContent : command.CheckRecordFormatContent;

            string checkAmountStr;
            string checkRecordText;
            string checkResult;

            switch (projectSetting.CheckAmountParameter?.Type)
            {
                // Full inspection sets only the amount to "全" and clears both the record and the
                // result.
                case AmountParameterType.All:
                    checkAmountStr = "全";
                    checkRecordText = string.Empty;
                    checkResult = string.Empty;
                    break;

                case AmountParameterType.Constant:
                    if (projectSetting.CheckAmountParameter?.Amount != null)
                    {
                        var checkAmountVal = (projectSetting.CheckAmountParameter.Amount).Value;
                        checkAmountStr = checkAmountVal.ToString();
                        if (command.BuildRandom)
                        {
                            double passAmountVal;
                            double failAmountVal;
                            int checkResultVal;
                            if (projectSetting.IsPrimary)
                            {
                                passAmountVal = checkAmountVal;
                                failAmountVal = 0;
                                checkResultVal = 100;
                            }
                            else
                            {
                                // The random draw gets a lower bound of the total times
                                // RandomPassPercent, rounded up, and an upper argument of the
                                // rounded-up total plus one. A fresh random instance is created on
                                // each call.
                                passAmountVal = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Ceiling(checkAmountVal * command.RandomPassPercent / 100)),
                                Convert.ToInt32(Math.Ceiling(checkAmountVal)) + 1);
                                failAmountVal = checkAmountVal - passAmountVal;
                                checkResultVal = checkAmountVal == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmountVal * 100 / checkAmountVal));
                            }
                            checkResult = string.Format("{0}%", checkResultVal);
                            checkRecordText = checkRecord?.Replace("{总数}", checkAmountVal.ToString())
                                .Replace("{合格率}", string.Format("{0}%", checkResultVal))
                                .Replace("{不合格数}", failAmountVal.ToString())
                                .Replace("{合格数}", passAmountVal.ToString());
                        }
                        else
                        {
                            // Non-random mode clears the result instead of writing "√", and fills
                            // only the total into the record.
                            checkResult = string.Empty;
                            checkRecordText = checkRecord?.Replace("{总数}", checkAmountVal.ToString())
                                .Replace("{合格率}", " ")
                                .Replace("{不合格数}", " ")
                                .Replace("{合格数}", " ");
                        }
                    }
                    else
                    {
                        checkAmountStr = string.Empty;
                        checkRecordText = string.Empty;
                        checkResult = string.Empty;
                    }
                    break;

                case AmountParameterType.Multiple:
                    if (projectSetting.CheckAmountParameter?.Multiple != null)
                    {
                        // The sample capacity is the raw cell text. Anything that does not parse,
                        // such as "全", clears all three outputs.
                        if (double.TryParse(sampleAmountStr, out var sampleAmountVal))
                        {
                            var multipleAmount = Math.Ceiling(sampleAmountVal * (projectSetting.CheckAmountParameter.Multiple).Value);
                            if (projectSetting.CheckAmountParameter?.MinAmount != null)
                            {
                                multipleAmount = Math.Max(multipleAmount, (projectSetting.CheckAmountParameter.MinAmount).Value);
                            }
                            checkAmountStr = multipleAmount.ToString();
                            if (command.BuildRandom)
                            {
                                double passAmountVal;
                                double failAmountVal;
                                int checkResultVal;
                                if (projectSetting.IsPrimary)
                                {
                                    passAmountVal = multipleAmount;
                                    failAmountVal = 0;
                                    checkResultVal = 100;
                                }
                                else
                                {
                                    // For example, an amount of 10 with RandomPassPercent 80
                                    // passes the bounds Ceiling(8) = 8 and Ceiling(10) + 1 = 11 to
                                    // Next. The fail count and percentage are then computed from
                                    // whatever value Next returns.
                                    passAmountVal = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Ceiling(multipleAmount * command.RandomPassPercent / 100)), Convert.ToInt32(Math.Ceiling(multipleAmount)) + 1);
                                    failAmountVal = multipleAmount - passAmountVal;
                                    checkResultVal = multipleAmount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(passAmountVal * 100 / multipleAmount));
                                }
                                checkResult = string.Format("{0}%", checkResultVal);
                                checkRecordText = checkRecord?.Replace("{总数}", multipleAmount.ToString())
                                   .Replace("{合格率}", string.Format("{0}%", checkResultVal))
                                   .Replace("{不合格数}", failAmountVal.ToString())
                                   .Replace("{合格数}", passAmountVal.ToString());
                            }
                            else
                            {
                                checkResult = string.Empty;
                                checkRecordText = checkRecord?.Replace("{总数}", multipleAmount.ToString())
                                   .Replace("{合格率}", " ")
                                   .Replace("{不合格数}", " ")
                                   .Replace("{合格数}", " ");
                            }
                        }
                        else
                        {
                            checkAmountStr = string.Empty;
                            checkRecordText = string.Empty;
                            checkResult = string.Empty;
                        }
                    }
                    else
                    {
                        checkAmountStr = string.Empty;
                        checkRecordText = string.Empty;
                        checkResult = string.Empty;
                    }
                    break;
                // An unset check parameter clears all three outputs.
                default:
                    checkAmountStr = string.Empty;
                    checkRecordText = string.Empty;
                    checkResult = string.Empty;
                    break;
            }

            // Both sampling cells receive the same amount, mirroring the writes at the end of
            // BuildJianProjectData.
            if (samplingAmountPos != null)
            {
                CellUtils.SetCellString(cell, samplingAmountPos, checkAmountStr);
            }

            if (samplingSampleAmountPos != null)
            {
                CellUtils.SetCellString(cell, samplingSampleAmountPos, checkAmountStr);
            }

            if (checkRecordPos != null)
            {
                CellUtils.SetCellString(cell, checkRecordPos, checkRecordText);
            }

            if (checkResultPos != null)
            {
                CellUtils.SetCellString(cell, checkResultPos, checkResult);
            }
        }

        /// <summary>
        /// Recomputes only the check result percentage from numbers parsed out of the edited check
        /// record text. The record itself is left unchanged.
        /// </summary>
        public void Handle(ChangeCheckRecordCommand command)
        {
            var cell = command.Cell;
            var jianModel = JianModel.GetJianModel(cell);
            if (jianModel == null) return;

            var projectSetting = jianModel.ProjectSettings?.Find(m => m.Name == command.ProjectName);
            if (projectSetting == null) return;

            var checkRecordPos = CellUtils.GetCellPositionByCellVar(cell, $"检查记录[{command.ProjectName}]");
            // Both the record and the result cells are required. If either is missing, nothing is
            // written.
            if (checkRecordPos == null) return;

            var checkResultPos = CellUtils.GetCellPositionByCellVar(cell, $"检查结果[{command.ProjectName}]");
            if (checkResultPos == null) return;

            var jianContent = CellUtils.GetCellString2(cell, checkRecordPos);
            // The record text is matched against the format to extract the total, pass count, fail
            // count and pass percent. Any of these may come back null when it cannot be found.
            JianCheckResultUtils.GetNumberFromContent(command.CheckRecordFormatContent, jianContent, out var checkAmountNum, out var checkPassNum, out var checkFailNum, out var checkPassPer);
            if (checkAmountNum != null && checkPassNum != null)
            {
                // The counts take priority over a stated percent. For example, total 20 and 17
                // passed give Ceiling(1700 / 20) = 85%. A zero total yields 0% instead of a
                // division by zero.
                var calcCheckPassPer = checkAmountNum == 0 ? 0 : Math.Ceiling((checkPassNum.Value) * 100 / (checkAmountNum.Value));
                CellUtils.SetCellString(cell, checkResultPos, string.Format("{0}%", calcCheckPassPer));
            }
            else if (checkPassPer != null)
            {
                // Only a stated percent is available here, so it is copied as is. When neither the
                // counts nor the percent are found, the result cell is left untouched.
                CellUtils.SetCellString(cell, checkResultPos, string.Format("{0}%", checkPassPer));
            }
        }

        /// <summary>
        /// Rewrites the check record and result after the actual check amount changes. The numbers
        /// already in the record are kept as far as possible, and the new amount is used as the
        /// total.
        /// </summary>
        public void Handle(ChangeCheckAmountCommand command)
        {
            var cell = command.Cell;
            var jianModel = JianModel.GetJianModel(cell);
            if (jianModel == null) return;

            var projectSetting = jianModel.ProjectSettings?.Find(m => m.Name == command.ProjectName);
            if (projectSetting == null) return;

            var sampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{command.ProjectName}]");
            if (sampleAmountPos == null) return;

            var checkRecordPos = CellUtils.GetCellPositionByCellVar(cell, $"检查记录[{command.ProjectName}]");
            if (checkRecordPos == null) return;

            // The actual check amount must parse after trimming. Otherwise nothing is changed.
            if (!double.TryParse(StringUtils.Trim(CellUtils.GetCellString2(cell, sampleAmountPos)), out var sampleAmountNum)) return;

            var jianContent = CellUtils.GetCellString(cell, checkRecordPos);
            JianCheckResultUtils.GetNumberFromContent(command.CheckRecordFormatContent, jianContent, out var checkAmountNum, out var checkPassNum, out var checkFailNum, out var checkPassPer);
            double checkPassNumber;
            // The pass count comes from the first value the record supplies: the pass count
            // itself, then the total minus the fail count, then the total times the pass percent.
            // When none is present, the method returns without writing.
            if (checkPassNum != null)
            {
                checkPassNumber = checkPassNum.Value;
            }
            else if (checkFailNum != null)
            {
                // For example, a new total of 20 with 3 failed recorded gives 17 passed.
                checkPassNumber = sampleAmountNum - checkFailNum.Value;
            }
            else if (checkPassPer != null)
            {
                // For example, a new total of 30 with a recorded 90% gives 27 passed. This value
                // is not rounded, so a fractional pass count can appear in the text.
                checkPassNumber = sampleAmountNum * checkPassPer.Value / 100;
            }
            else
            {
                return;
            }
            // The fail count and percent are always recomputed against the new total, even when
            // the record stated them. Total 20 with 17 passed gives 3 failed and Ceiling(85) =
            // 85%.
            checkFailNum = sampleAmountNum - checkPassNumber;
            checkPassPer = sampleAmountNum == 0 ? 0 : Convert.ToInt32(Math.Ceiling(checkPassNumber * 100 / sampleAmountNum));
            var checkRecord = (StringUtils.IsNullOrWhiteSpace(jianContent))
               ? command.CheckRecordFormatContent : command.CheckRecordFormatContent;
            // The record is regenerated from the format string, so any manual text that differs
            // from the format is replaced by the format's own wording.
            var checkRecordText = checkRecord?.Replace("{总数}", sampleAmountNum.ToString())
                               .Replace("{合格率}", string.Format("{0}%", checkPassPer))
                               .Replace("{不合格数}", checkFailNum.ToString())
                               .Replace("{合格数}", checkPassNumber.ToString());
            CellUtils.SetCellString(cell, checkRecordPos, checkRecordText);

            // The result cell is optional here. It is written only when present, after the record.
            var checkResultPos = CellUtils.GetCellPositionByCellVar(cell, $"检查结果[{command.ProjectName}]");
            if (checkResultPos != null)
            {
                CellUtils.SetCellString(cell, checkResultPos, string.Format("{0}%", checkPassPer));
            }
        }

        /// <summary>
        /// Responds to a change of the lot capacity by deciding which projects to rebuild and then
        /// calling BuildJianProjectData for each of them. When no project has sampling values yet,
        /// every project is built. Once one has them, only projects whose cells already hold
        /// numeric sample or check amounts are rebuilt.
        /// </summary>
        public void Handle(ChangeCapacityCommand command)
        {
            var cell = command.Cell;
            var jianModel = JianModel.GetJianModel(cell);
            if (jianModel == null) return;

            // The lot capacity is a single form-wide variable with empty brackets, not tied to any
            // project.
            var capacityPos = CellUtils.GetCellPositionByCellVar(cell, $"检验批容量[]");
            if (capacityPos == null) return;

            var capacityStr = StringUtils.Trim(CellUtils.GetCellString2(cell, capacityPos));
            if (string.IsNullOrEmpty(capacityStr)) return;

            // The total is extracted from the trimmed cell text. A null result means no usable
            // number, and the method stops.
            var capacityAmount = CommonUtils.TotalNumberInString(capacityStr);
            if (capacityAmount == null)
            {
                return;
            }

            // Without project settings there is nothing to build.
            if (!CollectionUtils.HasLength(jianModel.ProjectSettings)) return;

            var usedProjects = new List<string>();
            bool hasBuild = false;
            // First pass: the form counts as already built when any project has a non-empty actual
            // or minimum sampling cell. Checking stops at the first such project.
            foreach (var projectSetting in jianModel.ProjectSettings)
            {
                var samplingSampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{projectSetting.Name}]");
                if (samplingSampleAmountPos != null)
                {
                    var samplingSampleAmountStr = StringUtils.Trim(CellUtils.GetCellString(cell, samplingSampleAmountPos));
                    if (!string.IsNullOrEmpty(samplingSampleAmountStr))
                    {
                        hasBuild = true;
                        break;
                    }
                }
                var samplingAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"最小抽样数量[{projectSetting.Name}]");
                if (samplingAmountPos != null)
                {
                    var samplingAmountStr = StringUtils.Trim(CellUtils.GetCellString(cell, samplingAmountPos));
                    if (!string.IsNullOrEmpty(samplingAmountStr))
                    {
                        hasBuild = true;
                        break;
                    }
                }
            }

            // Second pass collects the names of the projects to rebuild into usedProjects.
            foreach (var projectSetting in jianModel.ProjectSettings)
            {
                // On a form that has not been built yet, every project is included without further
                // checks.
                if (!hasBuild)
                {
                    usedProjects.Add(projectSetting.Name);
                    continue;
                }

                var hasSampleAmount = false;
                // On a built form, a project qualifies when its sample capacity cell holds a
                // number.
                var sampleAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"样本容量[{projectSetting.Name}]");
                if (sampleAmountPos != null)
                {
                    var sampleAmountStr = StringUtils.Trim(CellUtils.GetCellString(cell, sampleAmountPos));
                    if (!string.IsNullOrEmpty(sampleAmountStr))
                    {
                        if (double.TryParse(sampleAmountStr, out var _))
                        {
                            hasSampleAmount = true;
                        }
                    }
                }

                var checkAmountIsValid = false;
                // Otherwise the project qualifies only when both its actual and minimum sampling
                // cells exist and hold numbers. One numeric cell alone is not enough.
                if (!hasSampleAmount)
                {
                    var checkAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{projectSetting.Name}]");
                    var checkMinAmountPos = CellUtils.GetCellPositionByCellVar(cell, $"最小抽样数量[{projectSetting.Name}]");

                    if (checkAmountPos != null && checkMinAmountPos != null)
                    {
                        var checkAmountStr = StringUtils.Trim(CellUtils.GetCellString(cell, checkAmountPos));
                        var checkMinAmountStr = StringUtils.Trim(CellUtils.GetCellString(cell, checkMinAmountPos));
                        if (!string.IsNullOrEmpty(checkAmountStr) && !string.IsNullOrEmpty(checkMinAmountStr))
                        {
                            if (double.TryParse(checkAmountStr, out var _) && double.TryParse(checkMinAmountStr, out _))
                            {
                                checkAmountIsValid = true;
                            }
                        }
                    }
                }

                if (checkAmountIsValid || hasSampleAmount)
                {
                    usedProjects.Add(projectSetting.Name);
                }
            }

            // Third pass rebuilds in ProjectSettings order. Selection is by name, so any settings
            // that share a selected name are all rebuilt.
            foreach (var projectSetting in jianModel.ProjectSettings)
            {
                if (!usedProjects.Contains(projectSetting.Name)) continue;

                // The pass percent comes from the command's function, so in random mode each
                // project calls it once, instead of the ranged draw used by
                // ChangeSamplingAmountCommand.
                BuildJianProjectData(cell, capacityAmount.Value, projectSetting, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
            }
        }
    }
}
