using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 批量打印：按范围（选中、同级、全部，含下级节点）打印表格，可包含子表（报验单、原始记录等）和关联表格。
    /// 每份表格打印前用 cellFillInfoAction 填写工程和表格信息
    /// </summary>
    public partial class Print2Dialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ProjectForm.CellFillProjectInfo _cellFillInfoAction;
        private XFunc<byte[], string> _getInfoCellContentFunc;
        private XFunc<List<Info>> _getInfosFunc;
        private XFunc<List<SubInfo>, string> _getSubInfosFunc;
        private XFunc<byte[], string> _getSubInfoCellContentFunc;
        private XFunc<List<Info>, string> _getRelationInfosFunc;
        private List<Info> _selectedInfos;
        private List<Info> _levelInfos;

        public Print2Dialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            ProjectForm.CellFillProjectInfo cellFillInfoAction,
            XFunc<byte[], string> getInfoCellContentFunc,
            XFunc<List<Info>> getInfosFunc,
            XFunc<List<SubInfo>, string> getSubInfosFunc,
            XFunc<byte[], string> getSubInfoCellContentFunc,
            XFunc<List<Info>, string> getRelationInfosFunc,
            List<Info> selectedInfos, List<Info> levelInfos)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _cellFillInfoAction = cellFillInfoAction;
            _getInfoCellContentFunc = getInfoCellContentFunc;
            _getInfosFunc = getInfosFunc;
            _getSubInfosFunc = getSubInfosFunc;
            _getSubInfoCellContentFunc = getSubInfoCellContentFunc;
            _getRelationInfosFunc = getRelationInfosFunc;
            _selectedInfos = selectedInfos;
            _levelInfos = levelInfos;

            InitializeComponent();

            // "Selected" is the default when there is a selection, otherwise "All". "Level" is
            // never the default and is disabled when levelInfos is empty.
            SelectedRadioButton.Enabled = selectedInfos.HasLength();
            LevelRadioButton.Enabled = levelInfos.HasLength();
            SelectedRadioButton.Checked = SelectedRadioButton.Enabled;
            AllRadioButton.Checked = !SelectedRadioButton.Enabled;

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                PrinterComboBox.Items.Add(printer);
            }
            var defaultPrinter = new PrinterSettings().PrinterName;
            // IndexOf gives -1 when the default printer is not in the list, which leaves nothing
            // selected; printing then stops at the printer check.
            PrinterComboBox.SelectedIndex = PrinterComboBox.Items.IndexOf(defaultPrinter);

            var setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
            // A missing setting leaves single-colour printing off.
            SingleColorCheckBox.Checked = setting?.SigleColorPrint ?? false;
        }

        /// <summary>
        /// 按工程树的顺序（SortNo）把 infos 及其下级节点加入 result，已加入的不重复
        /// </summary>
        private void AddWithChilds(List<Info> allInfos, IEnumerable<Info> infos, List<Info> result)
        {
            // The list is copied before sorting so the caller's list, such as _selectedInfos,
            // keeps its order. For example, roots A(2) and B(1) with C under B give B, C, A.
            var sortedInfos = new List<Info>(infos);
            sortedInfos.Sort((a, b) => a.SortNo.CompareTo(b.SortNo));
            foreach (var info in sortedInfos)
            {
                if (!result.Exists(m => m.Id == info.Id))
                {
                    result.Add(info);
                }
                // Children are looked up in allInfos, and they are walked even when info was
                // already in result.
                AddWithChilds(allInfos, allInfos.FindAll(m => m.ParentId == info.Id), result);
            }
        }

        private void PrintCell(AxCell cell, string printerName, short copies, bool singleColor)
        {
            for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                var para = cell.GetPrintPara();
                // Keeps bits 1, 4 and 8 of the current print parameters and replaces only the
                // second argument with the single-colour flag. This is applied again for every
                // sheet.
                cell.PrintPara(para & 1, singleColor ? 1 : 0, para & 4, para & 8);
                cell.PrintSetPrintCopies(copies);
                cell.SetPrinter(printerName);
                cell.PrintSheet(0, sheet);
            }
        }

        /// <summary>
        /// 回车同确定
        /// </summary>
        protected override void EnterHandler()
        {
            PrintButton_Click(this, EventArgs.Empty);
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            if (PrinterComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "请选择打印机", "提示");
                return;
            }
            // A null list counts as empty, so "All" then prints nothing.
            var allInfos = _getInfosFunc() ?? new List<Info>();
            List<Info> rangeInfos;
            if (SelectedRadioButton.Checked)
                rangeInfos = _selectedInfos;
            else if (LevelRadioButton.Checked)
                rangeInfos = _levelInfos;
            else
                rangeInfos = allInfos.FindAll(m => string.IsNullOrEmpty(m.ParentId));

            var printInfos = new List<Info>();
            AddWithChilds(allInfos, rangeInfos, printInfos);
            if (IncludeRelationCheckBox.Checked)
            {
                // 关联表格排在其来源表格之后
                for (int i = 0; i < printInfos.Count; i++)
                {
                    var relationInfos = _getRelationInfosFunc(printInfos[i].Id) ?? new List<Info>();
                    foreach (var relationInfo in relationInfos)
                    {
                        if (!printInfos.Exists(m => m.Id == relationInfo.Id))
                        {
                            // Inserting at ++i puts each relation right after its source; for
                            // example, [A, B] with A related to R1 and R2 gives [A, R1, R2, B].
                            // Because i ends on the last insert, inserted relations are not
                            // checked for relations of their own. Entries already in the list are
                            // not moved.
                            printInfos.Insert(++i, relationInfo);
                        }
                    }
                }
            }

            string printerName = (string)PrinterComboBox.SelectedItem;
            // CopiesUpDown is limited to 1–99, so the cast to short cannot overflow.
            short copies = (short)CopiesUpDown.Value;
            bool singleColor = SingleColorCheckBox.Checked;
            bool includeSubInfo = IncludeSubInfoCheckBox.Checked;
            int printAmount = 0;
            ProgressTaskForm.Start("打印", true, (progressReport, checkCancel, form) =>
            {
                for (int i = 0; i < printInfos.Count && !checkCancel(); i++)
                {
                    var info = printInfos[i];
                    progressReport(NumberUtils.GetPercentage(i, printInfos.Count), $"{info.Name}（{i + 1}/{printInfos.Count}）");
                    // 目录等没有表格内容的节点不打印
                    var content = _getInfoCellContentFunc(info.Id);
                    // Nodes without content are neither printed nor counted, but their sub-tables
                    // still print when they are included.
                    if (content.HasLength())
                    {
                        using (var cell = CellUtils.CreateCell(content))
                        {
                            // Only main tables get the project and table info filled in;
                            // sub-tables print as stored.
                            _cellFillInfoAction?.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                            PrintCell(cell, printerName, copies, singleColor);
                        }
                        // Counts tables, not copies or sheets.
                        printAmount++;
                    }
                    if (!includeSubInfo)
                    {
                        continue;
                    }
                    var subInfos = _getSubInfosFunc(info.Id) ?? new List<SubInfo>();
                    subInfos.Sort((a, b) => a.SortNo.CompareTo(b.SortNo));
                    foreach (var subInfo in subInfos)
                    {
                        var subContent = _getSubInfoCellContentFunc(subInfo.Id);
                        if (subContent.HasLength())
                        {
                            using (var cell = CellUtils.CreateCell(subContent))
                            {
                                PrintCell(cell, printerName, copies, singleColor);
                            }
                            printAmount++;
                        }
                    }
                }
            }, form =>
            {
                MessageBox.Show(form, $"打印完成，共{printAmount}份。", "提示");
            }, null, null, _logFactory.Create<Print2Dialog>(), 300);
            // Set after Start returns, so the dialog closes with OK even when printing was
            // cancelled.
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
