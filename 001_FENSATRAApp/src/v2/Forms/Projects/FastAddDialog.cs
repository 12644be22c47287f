using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 快增加：按填写的部位（每行一个）复制当前表格，可同时复制勾选的关联表格；
    /// 确定时交给 OKAction，由它执行并在完成后关闭窗体
    /// </summary>
    public partial class FastAddDialog : DialogBase
    {
        /// <summary>
        /// One related table that can be copied along. Its index matches its item in
        /// RelationCheckedListBox.
        /// </summary>
        public class RelationInfo
        {
            public string InfoId { get; set; }
            public InfoType InfoType { get; set; }
            public string Title { get; set; }
            public int? DateDiffer { get; set; }
        }

        public delegate void OKAction(FastAddDialog form, string[] partNames, List<RelationInfo> relationInfos, bool refreshRandom, bool deleteSourceNode);

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private List<RelationInfo> _relationInfos;
        private OKAction _okAction;

        /// <param name="deleteSourceNode">为 true 时默认勾选“完成后删除原表格”（如从示例表格快增加）</param>
        public FastAddDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, List<RelationInfo> relationInfos, OKAction okAction, bool deleteSourceNode)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            // A null list is treated as no relations.
            _relationInfos = relationInfos ?? new List<RelationInfo>();
            _okAction = okAction;

            InitializeComponent();

            foreach (var relationInfo in _relationInfos)
            {
                // Every relation starts checked. Item indices must stay aligned with
                // _relationInfos, because OKButton_Click maps CheckedIndices back through them.
                RelationCheckedListBox.Items.Add(relationInfo.Title, true);
            }
            RelationCheckedListBox.Enabled = _relationInfos.Count > 0;
            DeleteSourceNodeCheckBox.Checked = deleteSourceNode;
        }

        protected override bool HandleEnterKey => false;

        private void OKButton_Click(object sender, EventArgs e)
        {
            // 每行一个部位，空行和重复的部位不计
            var partNames = new List<string>();
            foreach (var line in PartNamesTextBox.Lines)
            {
                var partName = line.Trim();
                if (partName.Length > 0 && !partNames.Contains(partName))
                {
                    partNames.Add(partName);
                }
            }
            var relationInfos = new List<RelationInfo>();
            foreach (int index in RelationCheckedListBox.CheckedIndices)
            {
                relationInfos.Add(_relationInfos[index]);
            }
            // partNames may be empty here. The dialog does not close itself, and with no OKAction
            // it stays open.
            _okAction?.Invoke(this, partNames.ToArray(), relationInfos, RefreshRandomCheckBox.Checked, DeleteSourceNodeCheckBox.Checked);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
