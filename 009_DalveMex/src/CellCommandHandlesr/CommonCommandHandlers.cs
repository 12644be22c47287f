/*
 * Fills and summarises report cells held in an AxCell control in response to bus commands. Most
 * handlers walk the cell's link variables, read each link's Note tag or Formula list, and write
 * text back into the linked cells. Formula handlers parse each formula with Analyzer.AnalyzeModel
 * and run only models whose exact type is in a static list built once by the static constructor.
 * The two collection handlers rebuild a paged summary from sheet 0, and CapationUpdate reads such
 * a summary back and pushes capacity changes into each item's own content. Follow-up work is
 * re-sent through the injected ICommandSender.
 */
namespace DalveMex.CellCommandHandlesr {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AxCELL50Lib;
    using NY.Cell;
    using NY.Cell.Model;
    using NY.Cell.Models;
    using NY.Common.Bus;
    using NY.Common.Delegates;
    using NY.Common.Exceptions;
    using NY.Common.Utils;
    using WELMEREL.Cell;
    using WELMEREL.Cell.BaoYan;
    using static WELMEREL.Cell.CellVars;
    using WELMEREL.Cell.Commands;
    using WELMEREL.Cell.Commands.Common;
    using WELMEREL.Cell.Commands.JianV2;
    using WELMEREL.Cell.Formula;
    using WELMEREL.Cell.Jian;
    using WELMEREL.Cell.JianV3;
    using WELMEREL.Cell.JianV4;
    using WELMEREL.Cell.Link;
    using DalveMex.CellCommandHandlesr.Utils;

    /// <summary>
    /// One Handle overload serves each of the fifteen command types listed here. Apart from the
    /// shared static fields, each call works only on the AxCell carried by its command.
    /// </summary>
    public class CommonCommandHandlers : ICommandHandler<FillRandomCommand>, ICommandHandler<FillDateTimeCommand>, ICommandHandler<FillBaoYanDateTimeCommand>,
        ICommandHandler<FillBaoYanDateTime2Command>, ICommandHandler<FillPartNameCommand>, ICommandHandler<FillProjectInfoCommand>,
        ICommandHandler<FillProjectSettingCommand>, ICommandHandler<FillTestNumberCommand>, ICommandHandler<UpdateRandomStatInfoCommand>,
        ICommandHandler<ClearYuanCheckSituationCommand>, ICommandHandler<XiangCollectionCommand>, ICommandHandler<BuZiCollectionCommand>,
        ICommandHandler<CapationUpdateCommand>, ICommandHandler<UpdatePZHGLCommand>, ICommandHandler<GetCellFilePasswordCommand> {
        /// <summary>
        /// Static, so one value is shared by every instance of the handler class. It stays null
        /// until SetParameter is called, and GetCellFilePasswordCommand then returns null.
        /// </summary>
        private static string _cellFilePassword; // 工程文件密码
        /// <summary>
        /// Used to dispatch follow-up commands: FillBaoYanDateTime2, FillPartName, the
        /// JianV3/JianV4 cell-change commands and ChangeCapacityCommand. Those commands run as
        /// separate steps rather than as direct method calls.
        /// </summary>
        private ICommandSender _commandSender;
        /// <summary>
        /// Set by the static constructor to exactly SinglePingDingModel and MultiplePingDingModel.
        /// It is matched with List.Contains on GetType(), so a subclass of either type would not
        /// count.
        /// </summary>
        private static readonly List<Type> _randomFormulaTypes; // 随机数种函数类型
        /// <summary>
        /// Filled by reflection in the static constructor and read only by ExecuteTestFormula.
        /// </summary>
        private static readonly List<Type> _testFormulaTypes; // 计量函数类型

        /// <summary>
        /// The sender is the only per-instance state. Every handler that re-sends a command goes
        /// through it.
        /// </summary>
        public CommonCommandHandlers(ICommandSender commandSender) {
            this._commandSender = commandSender;
        }

        /// <summary>
        /// Overwrites the static password for all instances, and the last call wins. It has to run
        /// before any GetCellFilePasswordCommand that should see a value.
        /// </summary>
        public static void SetParameter(string cellFilePassword) {
            _cellFilePassword = cellFilePassword;
        }

        /// <summary>
        /// The answer goes back through the command's ReturnPassword property, not through a return
        /// value, so the caller reads the command object after it is sent.
        /// </summary>
        public void Handle(GetCellFilePasswordCommand command) {
            command.ReturnPassword = _cellFilePassword;
        }

        /// <summary>
        /// Replaces each ASCII digit '0'–'9' with one fixed character from a table of ten, indexed
        /// by the digit. Every other character is copied as is. FillProjectInfo uses it for the
        /// "e40401" and "e40402" serial-number notes.
        /// </summary>
        private static string TransformNumberWithFrame(string text) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // Works one char at a time, so the output always has the same length as the input. For
            // example, "07" gives two characters: the table entries for 0 and for 7.
            foreach (char c in text) {
                if (c == '0') {
                    builder.Append("\xE03F");
                }
                else if (c == '1') {
                    builder.Append("\xE040");
                }
                else if (c == '2') {
                    builder.Append("\xE041");
                }
                else if (c == '3') {
                    builder.Append("\xE042");
                }
                else if (c == '4') {
                    builder.Append("\xE043");
                }
                else if (c == '5') {
                    builder.Append("\xE044");
                }
                else if (c == '6') {
                    builder.Append("\xE045");
                }
                else if (c == '7') {
                    builder.Append("\xE046");
                }
                else if (c == '8') {
                    builder.Append("\xE047");
                }
                else if (c == '9') {
                    builder.Append("\xE048");
                }
                else {
                    // Any non-digit, including a minus sign from a negative number, passes through
                    // unchanged.
                    builder.Append(c);
                }
            }
            // An empty input returns an empty string.
            return builder.ToString();
        }

        /// <summary>
        /// Runs once per AppDomain, before the first use of the class, so both type lists are fixed
        /// for the life of the process.
        /// </summary>
        static CommonCommandHandlers() {
            _randomFormulaTypes = new List<Type>(new[] {typeof(SinglePingDingModel), typeof(MultiplePingDingModel)});
            _testFormulaTypes = new List<Type>();
            // Only the assembly that defines FormulaModelBase is scanned. Formula types declared
            // in other assemblies never enter the test list.
            var types = typeof(FormulaModelBase).Assembly.GetTypes();
            foreach (var type in types) {
                // Abstract types are skipped because Analyzer never returns an instance whose
                // exact runtime type is abstract, so they could never match GetType().
                if(type.IsAbstract) continue;
                if(!typeof(FormulaModelBase).IsAssignableFrom(type)) continue;
                // A type must derive from both FormulaModelBase and TestModelBase, so the list
                // holds only concrete test formula models.
                if(!typeof(TestModelBase).IsAssignableFrom(type)) continue;
                _testFormulaTypes.Add(type);
            }
        }

        // 执行计量函数
        private void ExecuteTestFormula(AxCell cell) {
            // This is the only caller that passes _testFormulaTypes, so it runs the test formulas
            // and no others.
            this.ExecuteFormula(cell, _testFormulaTypes);
        }

        // 执行函数
        private void ExecuteFormula(AxCell cell, List<Type> limitedFormulaTypes) {
            // 取验收记录链接
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            // Runs once per link variable. Cells with no link or an empty Formula list are skipped
            // at the next step.
            foreach (var varInfo in varInfos) {
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                // A link with no formulas has nothing to run. HasLength guards both a null list
                // and an empty one.
                if (link == null || !link.Formula.HasLength()) continue;
                // One parameter object carries the link's position and is shared by every formula
                // text on that link.
                ExecuteParameter parameter = new ExecuteParameter {Cell = cell, Col = varInfo.Col, Row = varInfo.Row, Sheet = varInfo.Sheet};

                foreach (var text in link.Formula) {
                    // Each formula string is parsed anew. Text that the Analyzer cannot turn into
                    // a model gives null and is skipped.
                    FormulaModelBase formulaModel = Analyzer.AnalyzeModel(text);
                    if(formulaModel == null) continue;
                    // Matching is by exact runtime type, so the caller's list decides which
                    // formulas run and all other parsed models are ignored.
                    if (limitedFormulaTypes.Contains(formulaModel.GetType())) {
                        formulaModel.Execute(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only the two random-fill formula types on every link. The fill range, the
        /// pass-percent generator and the precision settings travel to each model through
        /// RandomExecuteParameter. After the loop it recomputes the average pass rate once with
        /// passRateDecimalDigits, so that figure reflects every random fill made here.
        /// </summary>
        private void BuildRandom(AxCell cell, RandomFillingRangeType fillRange, XFunc<int> getPassPercentFunc, int randomPrecision, int randomLess2Precision, int passRateDecimalDigits, bool unPassRandomNumberShowTag) {
            // 取验收记录链接
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (link == null || !link.Formula.HasLength()) continue;
                // A new parameter object is made for each link, because Col/Row/Sheet differ from
                // link to link while the fill settings stay the same.
                RandomExecuteParameter parameter = new RandomExecuteParameter() {Cell = cell, Col = varInfo.Col, Row = varInfo.Row, Sheet = varInfo.Sheet,
                    RandomFillingRange = fillRange, GetPassPercentFunc = getPassPercentFunc, RandomPrecision = randomPrecision, RandomLess2Precision = randomLess2Precision, PassRateDecimalDigits = passRateDecimalDigits,
                    UnPassRandomNumberShowTag = unPassRandomNumberShowTag};

                foreach (var text in link.Formula) {
                    FormulaModelBase formulaModel = Analyzer.AnalyzeModel(text);
                    if(formulaModel == null) continue;
                    // Test formulas on the same link are skipped here. They run only through
                    // FillTestNumberCommand.
                    if (_randomFormulaTypes.Contains(formulaModel.GetType())) {
                        formulaModel.Execute(parameter);
                    }
                }
            }
            // 更新平均合格率参数
            SinglePingDingModel.UpdateAveratePassRate(cell, passRateDecimalDigits);
        }

        /// <summary>
        /// For version-2 item templates, decides which project settings qualify under fillRange,
        /// then rebuilds their data from the sheet's total capacity. It returns early, with no
        /// change, if the model has no settings, the capacity variable is missing or empty, or no
        /// number can be taken from its text.
        /// </summary>
        private void BuildJianV2PassAmount(AxCell cell, RandomFillingRangeType fillRange, XFunc<int> getPassPercentFunc, string checkRecordFormat) {
            var jianSetting = JianModel.GetJianModel(cell);
            if(jianSetting == null || !jianSetting.ProjectSettings.HasLength()) return;
            // The capacity cell is found by its variable name with empty brackets, so one capacity
            // value serves every project setting.
            CellPosition kyplPosition = CellUtils.GetCellPositionByCellVar(cell, string.Format("检验批容量[]"));
            if (kyplPosition == null) return;
            var kypl = StringUtils.Trim(CellUtils.GetCellString2(cell, kyplPosition));
            if (string.IsNullOrEmpty(kypl)) return;
            // The number is taken out of free text by CommonUtils.TotalNumberInString. A null
            // result, meaning no usable number, stops the whole method.
            var totalNumber = CommonUtils.TotalNumberInString(kypl);
            if (!totalNumber.HasValue) return;

            // Qualifying setting names are collected in a first pass and acted on in a second, so
            // the selection checks read the sheet before any of it is rewritten.
            List<string> buildNames = new List<string>();
            // Read once up front, even when fillRange is not Selected. Only the Selected case uses
            // it.
            CellArea selectedArea = CellUtils.GetSelectedArea(cell);

            foreach (ProjectSettingModel settingModel in jianSetting.ProjectSettings) {
                // Each setting is tied to the check-record cell whose variable holds the setting's
                // name in brackets. A setting without that cell is never built.
                CellPosition checkRecordPosition = CellUtils.GetCellPositionByCellVar(cell, string.Format("检查记录[{0}]", settingModel.Name));
                if(checkRecordPosition == null) continue;
                var build = false;
                switch (fillRange) {
                    // Full builds every setting that has a check-record cell.
                    case RandomFillingRangeType.Full:
                    build = true;
                        break;
                    case RandomFillingRangeType.Selected:
                        // Selected builds a setting only when its check-record cell lies inside
                        // the current selection.
                        if(CellUtils.CheckAreaIncludePostion(selectedArea, checkRecordPosition)) build = true;
                        break;
                    case RandomFillingRangeType.HasContext:
                        // HasContext needs a non-blank check record, and also both sample-amount
                        // cells for this setting present, non-blank and parseable as double.
                        if (!string.IsNullOrEmpty(StringUtils.Trim(CellUtils.GetCellString(cell, checkRecordPosition)))) {
                            // 需要满足：实际抽样数量、最小抽样数量为数字型
                            bool suttFlag = false;
                            CellPosition actualSampleAmountPosition =
                                CellUtils.GetCellPositionByCellVar(cell, string.Format("实际抽样数量[{0}]", settingModel.Name));
                            CellPosition minSampleAmountPosition =
                                CellUtils.GetCellPositionByCellVar(cell, string.Format("最小抽样数量[{0}]", settingModel.Name));
                            
                            if (actualSampleAmountPosition != null && minSampleAmountPosition != null) {
                                string actualSampleAmount =
                                    StringUtils.Trim(CellUtils.GetCellString(cell, actualSampleAmountPosition));
                                string minSampleAmount =
                                    StringUtils.Trim(CellUtils.GetCellString(cell, minSampleAmountPosition));
                                if (!string.IsNullOrEmpty(actualSampleAmount) && !string.IsNullOrEmpty(minSampleAmount)) {
                                    double temp;
                                    // Both strings go through the same temp variable. Only whether
                                    // each parses matters; the values are not kept.
                                    if (double.TryParse(actualSampleAmount, out temp) &&
                                        double.TryParse(minSampleAmount, out temp)) {
                                        suttFlag = true;
                                    }
                        }
                            }
                            if (suttFlag) build = true;
                        }
                        break;
                }
                // Only the name is stored, so if two settings share a name and one qualifies, both
                // are built in the second pass.
                if (build) buildNames.Add(settingModel.Name);
            }
            // Returns early when nothing qualified, so BuildJianProjectData is never called with
            // an empty set.
            if(buildNames.Count == 0) return;
            foreach (ProjectSettingModel settingModel in jianSetting.ProjectSettings) {
                // Goes back over the settings in their own order, not in the order the names were
                // added, and builds only those whose name qualified.
                if (!buildNames.Contains(settingModel.Name)) continue;
                // 分项全合格
                JianV2CommandHanlders.BuildJianProjectData(cell, totalNumber.Value, settingModel, true, getPassPercentFunc, checkRecordFormat);
            }
        }

        /// <summary>
        /// Reads the text of the "平均合格率[]" variable, trims it, strips trailing percent signs and
        /// parses it. For example, "95.5%" gives 95.5. Blank or unparseable text gives null.
        /// </summary>
        private double? GetAveragePassRateOnCell(AxCell cell) {
            // The null-conditional stops TrimEnd on a null cell string. double.TryParse then fails
            // on null and the method returns null.
            var text = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell, "平均合格率[]"))?.TrimEnd("%".ToCharArray());
            double passRate;
            if (double.TryParse(text, out passRate)) return passRate;
            return null;
        }

        /// <summary>
        /// Writes a date into every link whose Note is exactly "e1". It can be limited to one
        /// sheet, and when no date is given it uses the current local time.
        /// </summary>
        public void Handle(FillDateTimeCommand command) {
            var tagTime = command.DateTime ?? DateTime.Now;
            AxCell cell = command.Cell;
            int? limitedSheet = command.LimitedSheet;
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                // When LimitedSheet has a value, links on other sheets are passed over. When it is
                // null, all sheets are handled.
                if (limitedSheet.HasValue && varInfo.Sheet != limitedSheet.Value) continue;
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (link == null) continue;
                if (link.Note != "e1") continue;
                // Spaces and more are removed before the check, so a placeholder with spacing
                // between its characters still counts as the placeholder.
                var tagText = StringUtils.ClearSpaceAndMore(cell.GetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet));
                // Only blank cells or cells holding exactly the placeholder "年月日" are filled, so a
                // date the user already typed is never overwritten.
                if (tagText != "年月日" && !string.IsNullOrEmpty(tagText)) continue;
                // The custom format gives a four-digit year and two-digit month and day, each
                // followed by its Chinese unit character.
                cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, tagTime.ToString("yyyy年MM月dd日"));
            }
        }

        public void Handle(FillBaoYanDateTimeCommand command) {
            // Re-sends the same cell and nullable date as FillBaoYanDateTime2Command, which this
            // class also handles. It passes the date through as is, with no default to the current
            // time.
            this._commandSender.Send(new FillBaoYanDateTime2Command(){Cell = command.Cell, DateTime = command.DateTime});
        }

        /// <summary>
        /// Unlike the "e1" handler, this overwrites every link whose Note is "e13", whatever the
        /// cell holds, and works on all sheets.
        /// </summary>
        public void Handle(FillBaoYanDateTime2Command command) {
            var tagTime = command.DateTime;
            AxCell cell = command.Cell;
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (link == null) continue;
                if (link.Note != "e13") continue;
                // A null date clears these cells, so sending no date clears the stamp rather than
                // leaving the old one.
                if (tagTime != null)
                    cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, tagTime.Value.ToString("yyyy年MM月dd日"));
                else {
                    cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, string.Empty);
                }
            }
        }

        /// <summary>
        /// Fills the random numbers first. Then, depending on the template version, it builds
        /// sample and pass counts, which depend on those numbers. The version checks run in the
        /// order V4, V3, V2, so a cell that matches more than one is handled as the first match
        /// only.
        /// </summary>
        public void Handle(FillRandomCommand command) {
            // This must come before the version-specific builds below, because they count passes
            // from the numbers written here.
            this.BuildRandom(command.Cell, command.FillRange, command.GetPassPercentFunc, command.RandomDecimalDigits, command.Less2RandomDecimalDigits, command.PassRateDecimalDigits, command.UnPassRandomNumberShowTag);
            // 执行完随机数再生成抽样数、合格点数
            if (JianV4Model.IsV4(command.Cell)) {
                // A V4 cell whose model cannot be read is skipped silently, with the random
                // numbers already written.
                var setting = JianV4Model.GetJianV4Model(command.Cell);
                if (setting != null) {
                    JianV4CommandHanlders.BuildRange buildRange;
                    // Maps the shared fill-range enum onto the V4 handler's own enum one to one. A
                    // value outside the three known members throws ArgumentOutOfRangeException.
                    switch (command.FillRange) {
                        case RandomFillingRangeType.Full:
                            buildRange = JianV4CommandHanlders.BuildRange.Full;
                            break;
                        case RandomFillingRangeType.HasContext:
                            buildRange = JianV4CommandHanlders.BuildRange.HasContext;
                            break;
                        case RandomFillingRangeType.Selected:
                            buildRange = JianV4CommandHanlders.BuildRange.Selected;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("FillRange");
                    }
                    // The true argument is passed as a fixed value. The pass-percent generator and
                    // check-record format come straight from the command.
                    JianV4CommandHanlders.BuildProjectData(buildRange, command.Cell, setting, true, command.GetPassPercentFunc,
                        command.CheckRecordFormatContent);
                }
            }
            else if(JianV3Model.IsV3(command.Cell)) {
                // Same flow as the V4 branch, using the V3 model and the V3 BuildRange enum.
                var setting = JianV3Model.GetJianV3Model(command.Cell);
                if (setting != null) {
                    JianV3CommandHanlders.BuildRange buildRange;
                    // A one-to-one mapping onto the V3 enum. Any other value throws, as in the V4
                    // branch.
                    switch (command.FillRange) {
                        case RandomFillingRangeType.Full:
                            buildRange = JianV3CommandHanlders.BuildRange.Full;
                            break;
                        case RandomFillingRangeType.HasContext:
                            buildRange = JianV3CommandHanlders.BuildRange.HasContext;
                            break;
                        case RandomFillingRangeType.Selected:
                            buildRange = JianV3CommandHanlders.BuildRange.Selected;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("FillRange");
                    }
                    JianV3CommandHanlders.BuildProjectData(buildRange, command.Cell, setting, true, command.GetPassPercentFunc, command.CheckRecordFormatContent);
                }
            }
            else if (JianModel.IsV2(command.Cell)) {
                // The V2 path selects settings itself in BuildJianV2PassAmount, applying the same
                // fill range.
                this.BuildJianV2PassAmount(command.Cell, command.FillRange, command.GetPassPercentFunc, command.CheckRecordFormatContent);
            }
        }

        /// <summary>
        /// Writes the command's PartName into every link whose Note is "e3". A null PartName clears
        /// those cells rather than leaving them as they were.
        /// </summary>
        public void Handle(FillPartNameCommand command) {
            AxCell cell = command.Cell;
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                // Links with no Note are skipped before the comparison. The "e3" check alone would
                // also drop them.
                if (link == null || string.IsNullOrEmpty(link.Note)) continue;
                if (link.Note != "e3") continue;
                cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, command.PartName ?? string.Empty);
            }
        }

        /// <summary>
        /// Dispatches on each link's Note code and writes project details. Unknown codes are left
        /// alone. For serial-number codes, when AutoFillTableNumber is false tagText stays empty
        /// while toSet stays true, so those cells are cleared. At the end it re-sends
        /// FillPartNameCommand with the project name, so "e3" cells get the project name too.
        /// </summary>
        public void Handle(FillProjectInfoCommand command) {
            AxCell cell = command.Cell;
            var autoFillTableNumber = command.AutoFillTableNumber;
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (link == null || string.IsNullOrEmpty(link.Note)) continue;
                // Starts true so every known case writes by default. Only the default case and
                // some branches under "e901" and "e902" turn it off.
                bool toSet = true;
                string tagText = string.Empty;
                switch (link.Note) {
                    case "e60101": // 分部（分项）名称 方法1
                        // The delegate is optional. If it is null, tagText becomes null and is
                        // written as an empty string.
                        tagText = command.GetProjectInfoFbfxName?.Invoke();
                        break;
                    case "e12": // 工程名称
                        // Joins the optional sub-part name and the project name with no separator.
                        // A missing delegate just leaves off the prefix.
                        tagText = string.Format("{0}{1}", command.GetProjectInfoFbfxBuZiName?.Invoke(), command.ProjectInfoName);
                        break;
                        // 支持普通报表 （分部（分项）编号 方法1）
                    case "e60207": {
                            // The number string is cut into pairs of characters, each with a
                            // leading '-', plus a closing '-'.
                            var numt = command.GetProjectInfoFbfxNumber?.Invoke();
                            var numstr = string.Empty;
                            if (!string.IsNullOrEmpty(numt)) {
                                // The pair count is floor(length / 2), so with an odd length the
                                // last character is dropped. For example, "010203" gives 3 pairs
                                // and the result "-01-02-03-", while "01020" gives 2 pairs and
                                // "-01-02-".
                                var len = Convert.ToInt32(Math.Floor(numt.Length / 2.0));
                                for (var kp = 0; kp < len; kp++) {
                                    numstr += "-";
                                    numstr += StringUtils.Left(numt.Substring(kp * 2), 2);
                                }
                                // The closing dash is added only when the number was non-empty. An
                                // empty or null number gives an empty string.
                                numstr += "-";
                            }
                            tagText = numstr;
                        }
                        break;
                        // 序号相关
                    case "e40101":// 序号01-99
                        // PadLeft only pads. For example, 7 gives "07", while 123 stays "123" and
                        // is not cut to two digits.
                        if (autoFillTableNumber) tagText = command.ProjectInfoSortNo.ToString().PadLeft(2, '0');
                        break;
                    case "e40102":// 序号001-999
                        if (autoFillTableNumber) tagText = command.ProjectInfoSortNo.ToString().PadLeft(3, '0');
                        break;
                    case "e40401":// 带带边框序号01-99
                        // Pads first, then swaps each digit for its table character, so 5 becomes
                        // the entries for '0' and '5'.
                        if (autoFillTableNumber) tagText = TransformNumberWithFrame(command.ProjectInfoSortNo.ToString().PadLeft(2, '0'));
                        break;
                    case "e40402": // 带边框序号001-999
                        if (autoFillTableNumber) tagText = TransformNumberWithFrame(command.ProjectInfoSortNo.ToString().PadLeft(3, '0'));
                        break;
                    case "e40301"://序号拆分-个位
                        // Each case below takes one decimal digit with (n % 10^(k+1)) / 10^k. For
                        // example, with 1234 the ones code gives 4, the tens code 3, the hundreds
                        // code 2, the thousands code 1, and every higher place gives 0.
                        if (autoFillTableNumber) tagText = (command.ProjectInfoSortNo % 10).ToString();
                        break;
                    case "e40302"://序号拆分-十位
                        // Integer division drops the lower digits. For example, (1234 % 100) / 10
                        // = 34 / 10 = 3.
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 100) / 10).ToString();
                        break;
                    case "e40303"://序号拆分-百位
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 1000) / 100).ToString();
                        break;
                    case "e40304"://序号拆分-千位数
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 10000) / 1000).ToString();
                        break;
                    case "e40305"://序号拆分-万位数
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 100000) / 10000).ToString();
                        break;
                    case "e40306"://序号拆分-十万位数
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 1000000) / 100000).ToString();
                        break;
                    case "e40307"://序号拆分-百万位数
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 10000000) / 1000000).ToString();
                        break;
                    case "e40308"://序号拆分-千万位数
                        if (autoFillTableNumber) tagText = ((command.ProjectInfoSortNo % 100000000) / 10000000).ToString();
                        break;
                    case "e901": { // 表头分项名称带统计种类
                            // The BaoYan setting decides whether this header is filled. With no
                            // setting, the plain part name is used.
                            var baoyanModel = BaoYanModel.GetBaoYanSetting(cell);
                            if (baoyanModel == null) tagText = command.GetProjectInfoFbfxName?.Invoke();
                            else {
                                if (baoyanModel.TableNameAutoFill) {
                                    tagText =
                                        string.Format("{0}{1}", command.GetProjectInfoFbfxName?.Invoke(), baoyanModel.TableNameAutoFillSubffix);
                                }
                                else toSet = false;
                            }
                        }
                        break;
                    case "e902": { // 表头单位工程带统计种类
                            var baoyanModel = BaoYanModel.GetBaoYanSetting(cell);
                            // Unlike "e901", a missing BaoYan setting means the cell is left
                            // untouched.
                            if (baoyanModel == null) toSet = false;
                            else {
                                if (baoyanModel.WorkNameAutoFill) {
                                    // Statistics tables leave out the project-name prefix. A null
                                    // host is formatted as an empty string, so the result is just
                                    // part name plus suffix.
                                    var host = command.IsStatTable ? null: (command.ProjectInfoName);
                                    tagText =
                                        string.Format("{0}{1}{2}",
                                            host,
                                            command.GetProjectInfoFbfxName?.Invoke(), baoyanModel.WorkNameAutoFillSubffix);
                                }
                                else toSet = false;
                            }
                        }
                        break;
                    default:
                        // Unrecognised Note codes are never written, so this handler does not
                        // disturb other tags.
                        toSet = false;
                        break;
                }
                // A null tagText, for example from a missing delegate, is written as an empty
                // string.
                if(toSet) cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, tagText ?? string.Empty);
            }
            // Sent after the loop, so the "e3" cells are filled once per call with
            // ProjectInfoName, not with the part name from the delegates.
            this._commandSender.Send(new FillPartNameCommand(){Cell = command.Cell, PartName = command.ProjectInfoName});
        }

        /// <summary>
        /// Writes project-setting values back into linked cells. Notes starting with "a" (any case)
        /// are filled when blank or when AllFill is set. Notes starting with "d1" are filled only
        /// when blank. LimitedSheet, when set, limits the work to one sheet.
        /// </summary>
        public void Handle(FillProjectSettingCommand command) {
            AxCell cell = command.Cell;
            bool allFill = command.AllFill;
            int? indicatedSheet = command.LimitedSheet;
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                if (indicatedSheet.HasValue && varInfo.Sheet != indicatedSheet.Value) continue; 
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (link == null) continue;
                var note = (link.Note);
                if (string.IsNullOrEmpty(note)) continue;
                // Drop-down cells are skipped before anything is written, so their chosen value is
                // never replaced.
                var type = CellUtils.GetInputType(cell, varInfo.Sheet, varInfo.Col, varInfo.Row);
                // 使用下拉列表的,写回工程设置不做支持
                if (type == InputType.DropList) continue;
                // CR, LF and plain spaces are stripped before the blank test, so a cell holding
                // only whitespace of these kinds counts as empty.
                var textOld = (cell.GetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet) ?? string.Empty).Replace("\r", "").Replace("\n", "").Replace(" ", "");
                // The "a" prefix is tested first, so a note matching both prefixes cannot occur; a
                // note starting with "d1" never starts with "a".
                if (note.StartsWith("a", StringComparison.OrdinalIgnoreCase)) {
                    // 工程设置
                    if (!string.IsNullOrEmpty(textOld) && !allFill) continue;
                    // The delegate is given the whole note. A null result leaves the cell
                    // unchanged, so there is no way to clear a cell through this path.
                    var currentFirstTagVal = command?.GetProjectTagFirstValue.Invoke(note);
                    if(currentFirstTagVal != null) cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, currentFirstTagVal);
                }
                else if (note.StartsWith("d1", StringComparison.OrdinalIgnoreCase)) {
                    // 工程标签设置
                    if (!string.IsNullOrEmpty(textOld)) continue;
                    // "d1" notes are never overwritten, even when AllFill is true.
                    var currentFirstTagVal = command?.GetTagFirstValue.Invoke(note);
                    if (currentFirstTagVal != null) cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, currentFirstTagVal);
                }
            }
        }

        public void Handle(FillTestNumberCommand command) {
            // Runs every concrete test formula found in the cell's links. Random formulas are not
            // touched.
            this.ExecuteTestFormula(command.Cell);
        }

        /// <summary>
        /// Recomputes pass statistics for the random-fill formulas over their ranges without making
        /// new numbers, then refreshes the average pass rate once at the end.
        /// </summary>
        public void Handle(UpdateRandomStatInfoCommand command) {
            AxCell cell = command.Cell;
            List<LinkVarInfo> varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos) {
                var link = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (link == null || !link.Formula.HasLength()) continue;
                foreach (var text in link.Formula) {
                    FormulaModelBase formulaModel = Analyzer.AnalyzeModel(text);
                    if(formulaModel == null) continue;
                    // A single formula always updates the statistics for its own range and allowed
                    // bounds.
                    if (formulaModel is SinglePingDingModel) {
                        SinglePingDingModel singlePingDingModel = (SinglePingDingModel) formulaModel;
                        // The range is rebuilt from the model's parsed Sheet/Start/End fields, so
                        // statistics cover the area named in the formula, not the link cell.
                        CellArea cellArea = new CellArea() {
                            Sheet = singlePingDingModel.Sheet, StartCol = singlePingDingModel.StartCol, StartRow = singlePingDingModel.StartRow,
                            EndCol = singlePingDingModel.EndCol, EndRow = singlePingDingModel.EndRow
                        };
                        SinglePingDingModel.UpdateStatInfo(cell, cellArea,singlePingDingModel.AllowMinValue,singlePingDingModel.AllowMaxValue, command.PassRateDecimalDigits);
                    }
                    else if (formulaModel is MultiplePingDingModel) {
                        // code 2 的检查结果
                        if (CellUtils.GetCellType(cell, varInfo.Col, varInfo.Row, varInfo.Sheet) == CellType.Judge) {
                            // A multiple formula counts only if the link cell is a Judge cell and
                            // GetCheckStatus2 is true for it. Otherwise its range adds nothing to
                            // the statistics.
                            if (CellUtils.GetCheckStatus2(cell, varInfo.Col, varInfo.Row, varInfo.Sheet)) {
                                var multiplePingDingModel = (MultiplePingDingModel) formulaModel;
                                // Uses the single-formula statistics routine with the multiple
                                // model's range and bounds.
                                SinglePingDingModel.UpdateStatInfo(cell,
                                    new CellArea() {
                                        Sheet = multiplePingDingModel.Sheet, StartCol = multiplePingDingModel.StartCol, StartRow = multiplePingDingModel.StartRow,
                                        EndCol = multiplePingDingModel.EndCol, EndRow = multiplePingDingModel.EndRow
                                    }, multiplePingDingModel.AllowMinValue, multiplePingDingModel.AllowMaxValue, command.PassRateDecimalDigits);
                            }
                        }
                    }
                }
            }
            // 更新平均合格率参数
            SinglePingDingModel.UpdateAveratePassRate(cell, command.PassRateDecimalDigits);
        }

        /// <summary>
        /// Rebuilds a paged item summary. It checks the area layout on sheet 0, deletes every other
        /// sheet, clears the data areas, copies sheet 0 once per extra page, fills one row per
        /// item, then writes the shared header values onto every page. It throws BizException when
        /// the layout is unusable.
        /// </summary>
        public void Handle(XiangCollectionCommand command) {
            AxCell cell = command.Cell;
            // Each list holds the cells of one area variable, in the order CellUtils returns them.
            // Slot k of every list is taken to be row k of the page.
            List<CellPosition> xhList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_XH));
            List<CellPosition> jyplmcList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_JYPMC));
            List<CellPosition> jyplrlList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_JYPRL));
            List<CellPosition> bwList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_PART));
            List<CellPosition> checkResult1List = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_CHECK_RESULT1));
            List<CellPosition> checkResult2List = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_CHECK_RESULT2));
            List<CellPosition> passRateList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "合格率[]"));
            List<CellPosition> passRate2List = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "合格率不带百分号[]"));
            // Single header cells. Null means the template lacks that variable, and the matching
            // fill step is skipped.
            CellPosition buziName = CellUtils.GetCellPositionByCellVar(cell, "分部(子分部)工程名称[]");
            CellPosition xiangAmount = CellUtils.GetCellPositionByCellVar(cell, "分项工程工程量[]");
            CellPosition jianAmount = CellUtils.GetCellPositionByCellVar(cell, "检验批数量[]");
            CellPosition bianHao1 = CellUtils.GetCellPositionByCellVar(cell, "编号[]");
            CellPosition bianHao2 = CellUtils.GetCellPositionByCellVar(cell, "编号二[]");
            CellPosition averageGgl1 = CellUtils.GetCellPositionByCellVar(cell, "汇总表平均合格率[]");
            CellPosition averageGgl2 = CellUtils.GetCellPositionByCellVar(cell, "汇总表平均合格率不带百分号[]");
            // 检查首张除表头外，其他数据区域的数量是否匹配
            if (xhList.Count == 0) throw new BizException("该表页未支持统计");

            // The serial-number area decides how many items fit on one page. Every other data area
            // must match it.
            int onePageAmount = xhList.Count;
            // Sheet 0 is the template and first page. Every page index below is measured from
            // here.
            int currentSheetStartNo = 0;

            if (xhList.Count == 0) throw new BizException("统计页未设置“序号[]”区域");
            // Each optional area is either absent (count 0) or exactly as long as the serial area.
            // Any other length throws before anything is changed.
            if (jyplmcList.Count != 0 && jyplmcList.Count != onePageAmount) throw new BizException("统计页“检验批名称[]”区域设定错误");
            if (jyplrlList.Count != 0 && jyplrlList.Count != onePageAmount) throw new BizException("统计页“检验批容量[]”区域设定错误");
            if (bwList.Count != 0 && bwList.Count != onePageAmount) throw new BizException("统计页“部位/区段[]”区域设定错误");
            if (checkResult1List.Count != 0 && checkResult1List.Count != onePageAmount) throw new BizException("统计页“施工单位检查评定结果[]”区域设定错误");
            if (checkResult2List.Count != 0 && checkResult2List.Count != onePageAmount) throw new BizException("统计页“施工单位检查结果[]”区域设定错误");
            if (passRateList.Count != 0 && passRateList.Count != onePageAmount) throw new BizException("统计页“合格率[]”区域设定错误");
            if (passRate2List.Count != 0 && passRate2List.Count != onePageAmount) throw new BizException("统计页“合格率不带百分号[]”区域设定错误");

            // The item list is fetched before any sheet is deleted, so a failing delegate leaves
            // the workbook untouched.
            List<XiangCollectionCommand.JianItemModel> jianItemModels = command.GetJianListFunc.Invoke();
            // 删除首页以外的工作表
            while (true) {
                // Deletes from the last sheet backwards so the remaining indexes never shift. The
                // loop ends when only sheet 0 is left.
                var sheetNo = cell.GetTotalSheets() - 1;
                if(sheetNo < currentSheetStartNo + 1) break;
                NyCellUtils.DeleteSheet(cell, sheetNo);
            }
            
            // Clears every data area on sheet 0 before any copy is made, so copied pages start
            // blank and rows left over from an earlier run cannot show on short last pages.
            string[] patterns = new[]{XiangCollectionVars.AREAVAR_CHECK_RESULT1,
                XiangCollectionVars.AREAVAR_CHECK_RESULT2, XiangCollectionVars.AREAVAR_JYPMC, XiangCollectionVars.AREAVAR_JYPRL, XiangCollectionVars.AREAVAR_PART,
                XiangCollectionVars.AREAVAR_XH, "合格率[]", "合格率不带百分号[]"};
            foreach (var pattern in patterns) {
                var tagArea = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, pattern));
                // 先清除所有区域内容
                foreach (var cellPosition in tagArea) {
                    CellUtils.SetCellString(cell, cellPosition, string.Empty);
                }
            }
            // 清除外层变量
            foreach (var pattern in new[] {"分部(子分部)工程名称[]", "检验批数量[]", "分项工程工程量[]"}) {
                // The header values are also cleared and later refilled only when their variables
                // exist.
                CellUtils.SetCellStringByCellVar(cell, pattern, string.Empty);
            }
            // 计算、根据检验批数量复制工作表
            var pageCount = (jianItemModels.Count + onePageAmount - 1)/ onePageAmount;
            // Sheet 0 is always relabelled, even with zero items. In that case pageCount is 0 and
            // the per-page header loops below write nothing.
            cell.SetSheetLabel(currentSheetStartNo, "第1页");
            if (pageCount > 1) {
                for (int i = 1; i < pageCount; i++) {
                    // Page i is copied from the already cleared sheet 0 and labelled with its
                    // one-based number. For example, 25 items at 10 rows per page give (25 + 9) /
                    // 10 = 3 pages.
                    NyCellUtils.CopySheet(cell, currentSheetStartNo, currentSheetStartNo + i);
                    cell.SetSheetLabel(currentSheetStartNo + i, string.Format("第{0}页", i + 1));
                }
            }

            // 分项名称是否重复
            var fbfxNameRepeat = CollectionUtils.GroupBy(jianItemModels, m => m.GetFbfxNameFunc.Invoke()).Count > 1;
            // The sum and count of items that have a pass rate feed the page-wide average. Items
            // without a rate are left out of both.
            double passRateTotal = 0d;
            int passRateCount = 0;
            // 此处以检验批为索引，往下做填充
            for (var i = 0; i < jianItemModels.Count; i++) {
                // Item i goes to page i / onePageAmount, slot i % onePageAmount. For example, with
                // 10 rows, item 23 lands on page 2 in slot 3.
                var jianItem = jianItemModels[i];
                // 当前检验批在分页中的序号
                var pageIndex = i / onePageAmount;
                // 当前检验批数据在页码中的顺序--main
                var jianIndex = i % onePageAmount;
                // 检验批所在页码
                var belongSheetNo = currentSheetStartNo + pageIndex;
                // 填充序号
                if (xhList.Count > 0) {
                    // CellPosition is a shared reference from the list and gets a new Sheet on
                    // each use. Sheet is always set just before the write, so a value left from an
                    // earlier page does no harm.
                    CellPosition xh = xhList[jianIndex];
                    xh.Sheet = belongSheetNo;
                    // Serial numbers keep counting across pages (1, 2, 3 …) rather than starting
                    // again on each page.
                    CellUtils.SetCellString(cell, xh, (i + 1).ToString());
                }

                if (jyplmcList.Count > 0) {
                    CellPosition jyplmc = jyplmcList[jianIndex];
                    jyplmc.Sheet = belongSheetNo;
                    CellUtils.SetCellString(cell, jyplmc, jianItem.GetFbfxNameFunc.Invoke());
                }
                if (jyplrlList.Count > 0) {
                    CellPosition jyplrl = jyplrlList[jianIndex];
                    jyplrl.Sheet = belongSheetNo;
                    CellUtils.SetCellString(cell, jyplrl, jianItem.GetCapacityFunc.Invoke());
                }
                if (bwList.Count > 0) {
                    string bw;
                    // When there is no name column and the items span more than one name group,
                    // the name is added in brackets to the position text so rows stay
                    // distinguishable.
                    if (jyplmcList.Count == 0 && fbfxNameRepeat) {
                        bw = string.Format("{0}({1})", jianItem.Name, jianItem.GetFbfxNameFunc.Invoke());
                    } else bw = jianItem.Name;
                    CellPosition bwPosition = bwList[jianIndex];
                    bwPosition.Sheet = belongSheetNo;
                    CellUtils.SetCellString(cell, bwPosition, bw);
                }
                if (checkResult1List.Count > 0) {
                    CellPosition checkResult1Position = checkResult1List[jianIndex];
                    checkResult1Position.Sheet = belongSheetNo;
                    // Both check-result areas get the same CheckResult text.
                    CellUtils.SetCellString(cell, checkResult1Position, jianItem.CheckResult);
                }
                if (checkResult2List.Count > 0) {
                    CellPosition checkResult2Position = checkResult2List[jianIndex];
                    checkResult2Position.Sheet = belongSheetNo;
                    CellUtils.SetCellString(cell, checkResult2Position, jianItem.CheckResult);
                }
                // The pass-rate work runs only if at least one of the two rate areas exists, so
                // the average is not collected when neither column is present.
                if (passRateList.Count > 0 || passRate2List.Count > 0) {
                    CellPosition passRatePosition = null;
                    if (passRateList.Count > 0) {
                        passRatePosition = passRateList[jianIndex];
                        passRatePosition.Sheet = belongSheetNo;
                    }
                    CellPosition passRate2Position = null;
                    if (passRate2List.Count > 0) {
                        passRate2Position = passRate2List[jianIndex];

                        passRate2Position.Sheet = belongSheetNo;
                    }
                    // 该检验批有合格率信息
                    double? passRateVal = jianItem.GetPassRateFunc.Invoke();
                    // For example, rates 92.6 and 95 are shown as "92.6%" and "95" in the two
                    // areas, and add 187.6 to the total with a count of 2.
                    if (passRateVal.HasValue) {
                        passRateTotal += passRateVal.Value;
                        passRateCount++;
                        if (passRatePosition != null) {
                            CellUtils.SetCellString(cell, passRatePosition,
                                string.Format("{0}%", passRateVal.Value));
                        }
                        if (passRate2Position != null) {
                            CellUtils.SetCellString(cell, passRate2Position,
                                string.Format("{0}", passRateVal.Value));
                        }
                    }
                    else {
                        // An item without a rate clears its cells and is not counted in the
                        // average.
                        if (passRatePosition != null) {
                            CellUtils.SetCellString(cell, passRatePosition,
                                string.Empty);
                        }
                        if (passRate2Position != null) {
                            CellUtils.SetCellString(cell, passRate2Position,
                                string.Empty);
                        }
                    }
                }
            }
            // 填充分部工程名称
            if(buziName != null) {
                // The sub-part name is fetched once and written at the same cell address on every
                // page.
                var buziNameVal = command.GetFbfxBuZiNameFunc.Invoke();
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    CellUtils.SetCellString(cell, new CellPosition() {Sheet = sheetNo, Col = buziName.Col, Row=buziName.Row}, buziNameVal);
                }
            }
            // 设置分项工程数量
            if (xiangAmount != null) {
                // Adds up the numbers taken from each item's capacity text. Text with no number
                // adds nothing.
                double xiangAmountTotal = 0d;
                foreach (var model in jianItemModels) {
                    var amount = CommonUtils.TotalNumberInString(model.GetCapacityFunc.Invoke());
                    if (amount != null) xiangAmountTotal += amount.Value;
                }

                // A total of zero or less is shown as "/" instead of a number.
                var xiangAmountTotalStr = xiangAmountTotal > 0 ? xiangAmountTotal.ToString() : "/";
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    CellUtils.SetCellString(cell, new CellPosition() {Sheet = sheetNo, Row = xiangAmount.Row, Col = xiangAmount.Col}, xiangAmountTotalStr);
                }
            }
            // 设置检验批数量
            if (jianAmount != null) {
                // This is the item count over all pages, not the number of rows on one page.
                var jianAmountStr = jianItemModels.Count.ToString();
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    CellUtils.SetCellString(cell, new CellPosition() {Sheet = sheetNo, Row = jianAmount.Row, Col = jianAmount.Col}, jianAmountStr);
                }
            }
            // 设置编号
            if (bianHao1 != null) {
                var bianHao = command.GetFbfxNumberFunc.Invoke();
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    // The first number cell gets at most the leftmost six characters. The second
                    // gets the full number.
                    CellUtils.SetCellString(cell,  new CellPosition() {Sheet = sheetNo, Row = bianHao1.Row, Col = bianHao1.Col}, StringUtils.Left(bianHao, 6));
                }
            }
            if (bianHao2 != null) {
                var bianHao = command.GetFbfxNumberFunc.Invoke();
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    CellUtils.SetCellString(cell,  new CellPosition() {Sheet = sheetNo, Row = bianHao2.Row, Col = bianHao2.Col}, bianHao);
                }
            }
            if (averageGgl1 != null || averageGgl2 != null) {
                // The mean is rounded to two places and then formatted with no decimals. For
                // example, 187.6 / 2 = 93.8 is shown as "94". With no rated items the text is
                // empty, and the percent cell then holds just "%".
                var passRateTotalValue = passRateCount > 0
                    ? (Math.Round(passRateTotal / passRateCount, 2).ToString("0"))
                    : string.Empty;
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    if (averageGgl1 != null) {
                        CellUtils.SetCellString(cell, new CellPosition() {Sheet = sheetNo, Row = averageGgl1.Row, Col = averageGgl1.Col},
                            passRateTotalValue + "%");
                    }
                    if (averageGgl2 != null) {
                        CellUtils.SetCellString(cell, new CellPosition() {Sheet = sheetNo, Row = averageGgl2.Row, Col = averageGgl2.Col},
                            passRateTotalValue);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a paged summary of sub-parts or parts with the same delete, clear, copy and
        /// fill steps as XiangCollection. If a part-name area exists the rows come from
        /// GetXiangListFunc; otherwise they come from GetZiListFunc. Header totals and the average
        /// pass rate are then written to every page.
        /// </summary>
        public void Handle(BuZiCollectionCommand command) {
            AxCell cell = command.Cell;
            List<CellPosition> xhList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, BuZiCollectionVars.AREAVAR_XH));
            List<CellPosition> ziList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, BuZiCollectionVars.AREAVAR_ZI));
            List<CellPosition> xiangList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, BuZiCollectionVars.AREAVAR_XIANG));
            List<CellPosition> jianCheckAmountList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, BuZiCollectionVars.AREAVAR_JIAN_AMOUNT));
            List<CellPosition> xiangCheckAmountList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, BuZiCollectionVars.AREAVAR_XIANG_AMOUNT));
            List<CellPosition> checkResultList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, BuZiCollectionVars.AREAVAR_CHECK_RESULT));
            List<CellPosition> passRateList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "合格率[]"));
            List<CellPosition> passRate2List = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, "合格率不带百分号[]"));
            CellPosition xiangAmount = CellUtils.GetCellPositionByCellVar(cell, "分项工程数量[]");
            CellPosition buziAmount = CellUtils.GetCellPositionByCellVar(cell, "子分部工程数量[]");
            CellPosition averageGgl1 = CellUtils.GetCellPositionByCellVar(cell, "汇总表平均合格率[]");
            CellPosition averageGgl2 = CellUtils.GetCellPositionByCellVar(cell, "汇总表平均合格率不带百分号[]");
            // 检查首张除表头外，其他数据区域的数量是否匹配
            if (xhList.Count == 0) throw new BizException("该表页未支持统计");
            // The serial-number area sets the number of rows per page, and every other present
            // area must match it.
            int onePageAmount = xhList.Count;
            int currentSheetStartNo = 0;
            if (xhList.Count == 0) throw new BizException("统计页未设置“序号[]”区域");
            // At least one of the two name areas is required. This also ensures the sub-part
            // branch below has a name area to fill.
            if (ziList.Count == 0 && xiangList.Count == 0) throw new BizException("统计页必须设置“子分部工程名称[]”或“分项工程名称[]”");
            if (ziList.Count != 0 && ziList.Count != onePageAmount) throw new BizException("统计页“子分部工程名称[]”区域设定错误");
            if (xiangList.Count != 0 && xiangList.Count != onePageAmount) throw new BizException("统计页“分项工程名称[]”区域设定错误");
            if (jianCheckAmountList.Count != 0 && jianCheckAmountList.Count != onePageAmount) throw new BizException("统计页“检验批数量[]”区域设定错误");
            if (xiangCheckAmountList.Count != 0 && xiangCheckAmountList.Count != onePageAmount) throw new BizException("统计页“分项工程数量[]”区域设定错误");
            if (checkResultList.Count != 0 && checkResultList.Count != onePageAmount) throw new BizException("统计页“施工单位检查评定结果[]”区域设定错误");
            if (passRateList.Count != 0 && passRateList.Count != onePageAmount) throw new BizException("统计页“合格率[]”区域设定错误");
            if (passRate2List.Count != 0 && passRate2List.Count != onePageAmount) throw new BizException("统计页“合格率不带百分号[]”区域设定错误");
            // 删除首页以外的工作表
            while (true) {
                // Keeps only sheet 0, deleting from the end so the indexes of the sheets still to
                // delete stay valid.
                var sheetNo = cell.GetTotalSheets() - 1;
                if(sheetNo < currentSheetStartNo + 1) break;
                NyCellUtils.DeleteSheet(cell, sheetNo);
            }
            // 清除内层变量
            foreach (var pattern in new[]{BuZiCollectionVars.AREAVAR_CHECK_RESULT, BuZiCollectionVars.AREAVAR_JIAN_AMOUNT, BuZiCollectionVars.AREAVAR_XIANG_AMOUNT,
                BuZiCollectionVars.AREAVAR_XIANG, BuZiCollectionVars.AREAVAR_ZI, BuZiCollectionVars.AREAVAR_XH,
                "合格率[]", "合格率不带百分号[]"}) {
                // Clears sheet 0's data areas before copying, so each new page starts from an
                // empty template.
                var tagArea = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, pattern));
                // 先清除所有区域内容
                foreach (var cellPosition in tagArea) {
                    CellUtils.SetCellString(cell, cellPosition, string.Empty);
                }
            }
            // 清除外层变量
            foreach (var pattern in new[] {"分项工程数量[]", "子分部工程数量[]"}) {
                // These header values are cleared and rewritten further down only if their
                // variables exist.
                CellUtils.SetCellStringByCellVar(cell, pattern, string.Empty);
            }
            double passRateTotal = 0d;
            int passRateCount = 0;
            // Set in both branches below, then reused by the header loops to reach every page.
            int pageCount;
            // 有分项，按分项填内存
            if (xiangList.Count > 0) {
                // Parts take priority. Even when a sub-part area exists too, it is filled with
                // each part's sub-part name rather than from the sub-part list.
                var list = command.GetXiangListFunc.Invoke();
                // 计算、根据检验批数量复制工作表
                pageCount = (list.Count + onePageAmount - 1)/onePageAmount;
                // Same ceiling division as XiangCollection. An empty list gives 0 pages, and only
                // the label of sheet 0 changes.
                cell.SetSheetLabel(currentSheetStartNo, "第1页");
                if (pageCount > 1) {
                    for (int i = 1; i < pageCount; i++) {
                        NyCellUtils.CopySheet(cell, currentSheetStartNo, currentSheetStartNo + i);
                        cell.SetSheetLabel(currentSheetStartNo + i, string.Format("第{0}页", i + 1));
                    }
                }
                // Each part goes to page i / onePageAmount and slot i % onePageAmount, with serial
                // numbers counting on across pages.
                for (var i = 0; i < list.Count; i++) {
                    var item = list[i];
                    // 当前分项信息在分页中的序号
                    var pageIndex = i / onePageAmount;
                    // 当前分项信息数据在页码中的顺序--main
                    var xiangIndex = i % onePageAmount;
                    // 检验批所在页码
                    var belongSheetNo = currentSheetStartNo + pageIndex;
                    // 填充序号
                    if (xhList.Count > 0) {
                        // The shared CellPosition gets the target sheet just before each write.
                        CellPosition xh = xhList[xiangIndex];
                        xh.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, xh, (i + 1).ToString());
                    }

                    if (ziList.Count > 0) {
                        CellPosition ziposition = ziList[xiangIndex];
                        ziposition.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, ziposition, item.GetZiFbfxNameFunc.Invoke());
                    }
                    if (xiangList.Count > 0) {
                        CellPosition xiangPosition = xiangList[xiangIndex];
                        xiangPosition.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, xiangPosition, item.GetFbfxNameFunc.Invoke());
                    }

                    if (jianCheckAmountList.Count > 0) {
                        CellPosition jianCheckAmountPosition = jianCheckAmountList[xiangIndex];
                        jianCheckAmountPosition.Sheet = belongSheetNo;
                        // The item count is formatted with ToString(). The part-count area is not
                        // filled in this branch.
                        CellUtils.SetCellString(cell, jianCheckAmountPosition, item.GetJianAmountFunc.Invoke().ToString());
                    }
                    if (checkResultList.Count > 0) {
                        CellPosition checkResultPosition = checkResultList[xiangIndex];
                        checkResultPosition.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, checkResultPosition, item.CheckResult);
                    }
                    // Pass rates feed the same running sum and count as the sub-part branch, for
                    // the page-wide average.
                    if (passRateList.Count > 0 || passRate2List.Count > 0) {
                        CellPosition passRatePosition = null;
                        if (passRateList.Count > 0) {
                            passRatePosition = passRateList[xiangIndex];
                            passRatePosition.Sheet = belongSheetNo;
                        }
                        CellPosition passRate2Position = null;
                        if (passRate2List.Count > 0) {
                            passRate2Position = passRate2List[xiangIndex];
                            passRate2Position.Sheet = belongSheetNo;
                        }
                        // 该检验批有合格率信息
                        double? passRateVal = item.GetPassRateFunc.Invoke();
                        // A rated part writes "n%" and "n" to the two areas and adds to the
                        // average. An unrated part clears both cells and is left out of the
                        // average.
                        if (passRateVal.HasValue) {
                            passRateTotal += passRateVal.Value;
                            passRateCount++;
                            if (passRatePosition != null) {
                                CellUtils.SetCellString(cell, passRatePosition,
                                    string.Format("{0}%", passRateVal.Value));
                            }
                            if (passRate2Position != null) {
                                CellUtils.SetCellString(cell, passRate2Position,
                                    string.Format("{0}", passRateVal.Value));
                            }
                        }
                        else {
                            if (passRatePosition != null) {
                                CellUtils.SetCellString(cell, passRatePosition,
                                    string.Empty);
                            }
                            if (passRate2Position != null) {
                                CellUtils.SetCellString(cell, passRate2Position,
                                    string.Empty);
                            }
                        }
                    }
                }
            }
            else {
                // 分项信息数据
                var list = command.GetZiListFunc.Invoke();
                // Sub-part branch, reached only when there is no part-name area. Pages are made
                // from the sub-part count in the same way.
                pageCount = (list.Count + onePageAmount - 1) / onePageAmount;
                cell.SetSheetLabel(currentSheetStartNo, "第1页");
                if (pageCount > 1) {
                    for (int i = 1; i < pageCount; i++) {
                        NyCellUtils.CopySheet(cell, currentSheetStartNo, currentSheetStartNo + i);
                        cell.SetSheetLabel(currentSheetStartNo + i, string.Format("第{0}页", i + 1));
                    }
                }
                // Each sub-part fills one row. Its own name goes into the sub-part area, because
                // no part-name area exists here.
                for (var i = 0; i < list.Count; i++) {
                    var item = list[i];
                    // 当前子分部分项信息在分页中的序号
                    var pageIndex = i / onePageAmount;
                    // 当前子分部分项信息在页码中的顺序--main
                    var ziIndex = i % onePageAmount;
                    // 所在页码
                    var belongSheetNo = currentSheetStartNo + pageIndex;
                    // 填充序号
                    if (xhList.Count > 0) {
                        // Serial numbers count on across pages here too.
                        CellPosition xh = xhList[ziIndex];
                        xh.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, xh, (i + 1).ToString());
                    }

                    if (ziList.Count > 0) {
                        CellPosition ziposition = ziList[ziIndex];
                        ziposition.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, ziposition, item.GetFbfxNameFunc.Invoke());
                    }
                    if (jianCheckAmountList.Count > 0) {
                        CellPosition jianCheckAmountPosition = jianCheckAmountList[ziIndex];
                        jianCheckAmountPosition.Sheet = belongSheetNo;
                        // Both amount columns are filled per sub-part. The part amount may be
                        // null, and then the cell is given a null string.
                        CellUtils.SetCellString(cell, jianCheckAmountPosition, item.GetJianAmountFunc.Invoke().ToString());
                    }
                    if (xiangCheckAmountList.Count > 0) {
                        CellPosition xiangCheckAmountPosition = xiangCheckAmountList[ziIndex];
                        xiangCheckAmountPosition.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, xiangCheckAmountPosition, item.GetXiangAmountFunc.Invoke()?.ToString());
                    }
                    if (checkResultList.Count > 0) {
                        CellPosition checkResultPosition = checkResultList[ziIndex];
                        checkResultPosition.Sheet = belongSheetNo;
                        CellUtils.SetCellString(cell, checkResultPosition, item.CheckResult);
                    }
                    // Rate handling matches the part branch, so either branch produces the same
                    // kind of average.
                    if (passRateList.Count > 0 || passRate2List.Count > 0) {
                        CellPosition passRatePosition = null;
                        if (passRateList.Count > 0) {
                            passRatePosition = passRateList[ziIndex];
                            passRatePosition.Sheet = belongSheetNo;
                        }
                        CellPosition passRate2Position = null;
                        if (passRate2List.Count > 0) {
                            passRate2Position = passRate2List[ziIndex];
                            passRate2Position.Sheet = belongSheetNo;
                        }
                        // 该检验批有合格率信息
                        double? passRateVal = item.GetPassRateFunc.Invoke();
                        if (passRateVal.HasValue) {
                            passRateTotal += passRateVal.Value;
                            passRateCount++;
                            if (passRatePosition != null) {
                                CellUtils.SetCellString(cell, passRatePosition,
                                    string.Format("{0}%", passRateVal.Value));
                            }
                            if (passRate2Position != null) {
                                CellUtils.SetCellString(cell, passRate2Position,
                                    string.Format("{0}", passRateVal.Value));
                            }
                        }
                        else {
                            if (passRatePosition != null) {
                                CellUtils.SetCellString(cell, passRatePosition,
                                    string.Empty);
                            }
                            if (passRate2Position != null) {
                                CellUtils.SetCellString(cell, passRate2Position,
                                    string.Empty);
                            }
                        }
                    }
                }
            }

            // 设置分项工程数量
            if (xiangAmount != null) {
                // Unlike the sub-part count, this total is written as is, even when it is zero.
                var xiangAmountStr = command.GetXiangAmountFunc.Invoke().ToString();
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    CellUtils.SetCellString(cell, new CellPosition() {Sheet = sheetNo, Row = xiangAmount.Row, Col = xiangAmount.Col}, xiangAmountStr);
                }
            }
            // 设置子分部工程数量
            if (buziAmount != null) {
                var ziAmount = command.GetZiAmountFunc.Invoke();
                // A sub-part count of zero or less is shown as "/".
                var ziAmountStr = ziAmount > 0 ? ziAmount.ToString() : "/";
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    CellUtils.SetCellString(cell,  new CellPosition() {Sheet = sheetNo, Row = buziAmount.Row, Col = buziAmount.Col}, ziAmountStr);
                }
            }
            if (averageGgl1 != null || averageGgl2 != null) {
                // For example, rates 90 and 97 give 93.5, which is formatted to "94" (the "0"
                // format rounds half away from zero). With no rated rows the text is empty.
                var passRateTotalValue = passRateCount > 0
                    ? (Math.Round(passRateTotal / passRateCount, 2).ToString("0"))
                    : string.Empty;
                for (int sheetNo = currentSheetStartNo; sheetNo < (pageCount + currentSheetStartNo); sheetNo++) {
                    if (averageGgl1 != null) {
                        CellUtils.SetCellString(cell,  new CellPosition() {Sheet = sheetNo, Row = averageGgl1.Row, Col = averageGgl1.Col}
                            , passRateTotalValue + "%");
                    }
                    if (averageGgl2 != null) {
                        CellUtils.SetCellString(cell,  new CellPosition() {Sheet = sheetNo, Row = averageGgl2.Row, Col = averageGgl2.Col}
                            , passRateTotalValue);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the summary content given in the command into the cell, reads each row's name,
        /// capacity and position back, and checks them against the item list. Then, item by item,
        /// it loads that item's own content into the same cell, applies a changed capacity, sends
        /// the matching change command and saves the result. CheckContinuteFunc is polled so the
        /// caller can stop the run.
        /// </summary>
        public void Handle(CapationUpdateCommand command) {
            AxCell cell = command.Cell;
            // Later reads depend on this step, because the cell has to hold the summary layout
            // before its areas are looked up. The same cell is reused for each item's content
            // further down.
            CellUtils.SetContent(cell, command.XiangCellContent);
            // 用检查部位、检验批名称、检验批容量为索引来做检验批设置
            List<CellPosition> xhList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_XH));
            // Name, capacity and position are the three lookup areas. All three are required
            // further down.
            List<CellPosition> jyplmcList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_JYPMC));
            List<CellPosition> jyplrlList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_JYPRL));
            List<CellPosition> bwList = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_PART));
            List<CellPosition> checkResult1List = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_CHECK_RESULT1));
            List<CellPosition> checkResult2List = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_CHECK_RESULT2));
            // 检查首张除表头外，其他数据区域的数量是否匹配
            var onePageAmount = (xhList.Count);
            // 是否标准（本部分独有）的报验文件，就多出一个表头sheet
            var checkContinuteStart = cell.GetSheetLabel(0) == "报验单" ? 1 : 0;
            // Row layout comes from the serial area, and each lookup area present must have the
            // same length.
            if (xhList.Count == 0) throw new BizException("统计页未设置“序号[]”区域");
            if (jyplmcList.Count != 0 && jyplmcList.Count != onePageAmount) throw new BizException("统计页“检验批名称[]”区域设定错误");
            if (jyplrlList.Count != 0 && jyplrlList.Count != onePageAmount) throw new BizException("统计页“检验批容量[]”区域设定错误");
            if (bwList.Count != 0 && bwList.Count != onePageAmount) throw new BizException("统计页“部位/区段[]”区域设定错误");
            // 如果必须三个定位信息都有，暂时取消该编辑
            if (jyplrlList.Count == 0) throw new BizException("该表格不支持容量调整(未包含检验批容量)");
            // Capacity, name and position areas must all exist, because rows are matched and
            // updated through them.
            if (jyplmcList.Count == 0) throw new BizException("该表格不支持容量调整(未包含检验批名称)");
            if (bwList.Count == 0) throw new BizException("该表格不支持容量调整(未包含部位/区段)");
            // 返回数据位置
            List<CapationXiangJianItem> resultData = new List<CapationXiangJianItem>();

            // Starts at sheet 1 when sheet 0 is labelled "报验单", so that sheet is not read as
            // summary data. Every other sheet is read slot by slot.
            for (int sheetNo = checkContinuteStart; sheetNo < cell.GetTotalSheets(); sheetNo++) {
                for (int i = 0; i < onePageAmount; i++) {
                    CellPosition bwPosition = bwList[i];
                    CellPosition jyplrlPosition = jyplrlList[i];
                    CellPosition jyplmcPosition = jyplmcList[i];
                    // Reads all three values by column and row from the lists, with the sheet
                    // number from the loop, so the lists' own Sheet fields are not used.
                    var item = new CapationXiangJianItem() {
                        JianName = cell.GetCellString(jyplmcPosition.Col, jyplmcPosition.Row, sheetNo),
                        Capacity = cell.GetCellString(jyplrlPosition.Col, jyplrlPosition.Row, sheetNo),
                        Part = cell.GetCellString(bwPosition.Col, bwPosition.Row, sheetNo)
                    };
                    resultData.Add(item);
                }
            }
            // 清除最后部分为空行数据
            while (true) {
                // Drops trailing rows where all three values are empty, so blank slots at the end
                // of the last page do not count. Blank rows before the last filled row are kept.
                if (resultData.Count == 0) break;
                var tempItem = resultData[resultData.Count - 1];
                if (string.IsNullOrEmpty(tempItem.Capacity) && string.IsNullOrEmpty(tempItem.Part) && string.IsNullOrEmpty(tempItem.JianName)) {
                    resultData.Remove(tempItem);
                }
                else break;
            }
            // The first cancel check comes before the item list is fetched. A false result ends
            // the method with only the summary content loaded.
            if(!command.CheckContinuteFunc.Invoke()) return;
            var jianModels = command.GetJianListFunc.Invoke();
            // The number of rows must equal the number of items, and row i must match item i on
            // both position and name. Any mismatch throws before anything is written.
            if(resultData.Count != jianModels.Count) throw new BizException("检验批数据不一致，请重新汇总后再调整容量。");
            for (int i = 0; i < jianModels.Count; i++) {
                var model = jianModels[i];
                var jian = resultData[i];
                if(model.Name != jian.Part || model.FbfxName != jian.JianName)
                    throw new BizException("检验批数据不一致，请重新汇总后再调整容量。");
            }
            for (int i = 0; i < jianModels.Count; i++) {
                // Checked again before each item, so a stop request leaves earlier items updated
                // and later ones untouched.
                if(!command.CheckContinuteFunc.Invoke()) return;
                var model = jianModels[i];
                var jian = resultData[i];
                if (model.Name != jian.Part || model.FbfxName != jian.JianName) continue;
                // Replaces the cell's content with this item's saved content. From here on the
                // cell reflects the item, not the summary.
                var val = model.GetCellContentFunc.Invoke();
                CellUtils.SetContent(cell, val);
                // The version checks run V3, then V4, then V2, and only the first match applies.
                if (JianV3Model.IsV3(cell)) {
                    var jian3Model = JianV3Model.GetJianV3Model(cell);
                    if (jian3Model != null && jian3Model.CapacityPosition != null) {
                        // 容量数据有变化，重新生成抽样数、合格数
                        if (jian.Capacity != CellUtils.GetCellString(cell, jian3Model.CapacityPosition)) {
                            CellUtils.SetCellString(cell, jian3Model.CapacityPosition, jian.Capacity);
                            // The generator returns a whole number from RandomPassPercent up to
                            // 100, because the upper bound of Random.Next is exclusive.
                            this._commandSender.Send(new JianV3CellChangeCommand() {
                                Cell = cell, BuildRandom = command.BuildRandom, GetPassPercentFunc = () => RandomUtils.CreateRandom().Next(command.RandomPassPercent, 101),
                                CheckRecordFormatContent = command.JianCheckRecordFormat, ChangePosition = jian3Model.CapacityPosition});
                            // 更新数据
                            model.SaveCellContentAction.Invoke(CellUtils.GetContent(cell));
                        }
                    }
                }
                else if (JianV4Model.IsV4(cell)) {
                    // Same flow as V3, using the V4 model and its change command.
                    var jian4Model = JianV4Model.GetJianV4Model(cell);
                    if (jian4Model != null && jian4Model.CapacityPosition != null) {
                        // 容量数据有变化，重新生成抽样数、合格数
                        if (jian.Capacity != CellUtils.GetCellString(cell, jian4Model.CapacityPosition)) {
                            CellUtils.SetCellString(cell, jian4Model.CapacityPosition, jian.Capacity);
                            // The generator gives the same range as in the V3 branch, from
                            // RandomPassPercent to 100.
                            this._commandSender.Send(new JianV4CellChangeCommand() {
                                Cell = cell, BuildRandom = command.BuildRandom,
                                GetPassPercentFunc = () => RandomUtils.CreateRandom().Next(command.RandomPassPercent, 101),
                                CheckRecordFormatContent = command.JianCheckRecordFormat, ChangePosition = jian4Model.CapacityPosition
                            });
                            // 更新数据
                            model.SaveCellContentAction.Invoke(CellUtils.GetContent(cell));
                        }
                    }
                }
                else if (JianModel.IsV2(cell)) {
                    // V2 templates hold capacity in the "检验批容量[]" variable instead of a model
                    // position.
                    if (jian.Capacity != CellUtils.GetCellStringByCellVar(cell, "检验批容量[]")) {
                        CellUtils.SetCellStringByCellVar(cell, "检验批容量[]", jian.Capacity);
                        // The change command is sent only if a V2 model can be read. The new
                        // capacity is saved either way.
                        JianModel jian2Model = JianModel.GetJianModel(cell);
                        if (jian2Model != null) {
                            this._commandSender.Send(new ChangeCapacityCommand(cell, command.BuildRandom, () => {
                                // A negative RandomPassPercent makes the generator return 0
                                // instead of calling Random.Next.
                                if (command.RandomPassPercent < 0) return 0;
                                return RandomUtils.CreateRandom().Next(command.RandomPassPercent, 101);
                            }, command.JianCheckRecordFormat));
                        }
                        // 更新数据
                        model.SaveCellContentAction.Invoke(CellUtils.GetContent(cell));
                    }
                }
            }
        }

        /// <summary>
        /// Clears text and images in every area variable whose name contains "验收情况记录" or "验收部位", or
        /// is exactly "检查部位及验收情况[]". The clearing covers that rectangle on all sheets.
        /// </summary>
        public void Handle(ClearYuanCheckSituationCommand command) {
            AxCell cell = command.Cell;
            var tagNum = cell.GetVarCount();
            for (var i = 0; i < tagNum; i++) {
                var tagString = "";
                var tagCode = 0;
                // Variables that EnumVar cannot return are skipped, as are variables that are not
                // area variables.
                if (!cell.EnumVar(i, ref tagString, ref tagCode)) continue;
                if (tagCode != (int)VarType.AreaVar) continue;
                if (tagString.IndexOf("验收情况记录") == -1 && tagString != "检查部位及验收情况[]" && tagString.IndexOf("验收部位") == -1) continue;
                int startCol = 0;
                int startRow = 0;
                int endCol = 0;
                int endRow = 0;
                int sheetNo = 0;
                // Fills the bounds by reference. The returned sheetNo is not used further down, so
                // the same rectangle is cleared on every sheet.
                cell.GetAreaVar(tagString, ref startCol, ref startRow, ref endCol, ref endRow, ref sheetNo);
                // A zero in any bound skips the area, so a lookup that fills nothing clears
                // nothing.
                if (startCol == 0 || startRow == 0 || endCol == 0 || endRow == 0) continue;
                var sheetMax = cell.GetTotalSheets();
                for (var tempSheet = 0; tempSheet < sheetMax; tempSheet++) {
                    // Both row and column bounds are inclusive.
                    for (var tempRow = startRow; tempRow <= endRow; tempRow++) {
                        for (var tempCol = startCol; tempCol <= endCol; tempCol++) {
                            cell.SetCellString(tempCol, tempRow, tempSheet, "");
                            // Each cell in the rectangle also gets SetCellImage with the fixed
                            // arguments shown, after its text is cleared.
                            cell.SetCellImage(tempCol, tempRow, tempSheet, -1, 2, 2, 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Averages every parseable pass rate in the cells named by the "合格率位置" prefix and writes
        /// it as a fraction to the cell named "平均合格率位置[0]". For example, "90%" and "95" give (185 /
        /// 100) / 2 = 0.925.
        /// </summary>
        public void Handle(UpdatePZHGLCommand command) {
            AxCell cell = command.Cell;
            CellPosition pjgglPosition = CellUtils.GetCellPositionByCellVar(cell, string.Format("{0}[0]", "平均合格率位置"));
            // With no target cell, nothing is read or written.
            if(pjgglPosition == null) return;
            var allCellPositions = CellUtils.GetCellPositionsByCellVarNamePrefix(cell, string.Format("{0}[0]", "合格率位置"));
            // Also covers a null list, because a null Count makes the comparison false.
            if(!(allCellPositions?.Count > 0)) return;
            int count = 0;
            double nwrTotal = 0;
            foreach (var cellPosition in allCellPositions) {
                // Percent signs are trimmed from both ends, then whitespace. A null cell string
                // stays null and is skipped.
                var passRateStr = CellUtils.GetCellString(cell, cellPosition)?.Trim("%".ToCharArray())?.Trim();
                if(string.IsNullOrEmpty(passRateStr)) continue;
                double temp;
                // Text that does not parse is skipped, so it counts in neither the sum nor the
                // divisor.
                if(double.TryParse(passRateStr, out temp)) {
                    count ++;
                    nwrTotal += temp;
                }
            }
            // If nothing parsed, the target cell keeps its old value instead of getting zero or
            // NaN.
            if (count > 0) {
                var val = (nwrTotal/100d)/count;
                // Written as a double divided by 100, not as percent text like the other average
                // cells in this class.
                cell.SetCellDouble(pjgglPosition.Col, pjgglPosition.Row, pjgglPosition.Sheet, val);
            }
        }

        /// <summary>
        /// Holds the name, capacity and position read from one summary row in CapationUpdate. These
        /// rows are matched to the item list by index.
        /// </summary>
        private class CapationXiangJianItem {
            public string JianName { get; set; }
            public string Capacity { get; set; }
            public string Part { get; set; }
        }
    }
}
