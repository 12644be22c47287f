using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.Contract.Entities.Tags;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 工程设置：列出一类标识（默认“工程概况”）的名称和值，值由 getTagValueFunc 给出；
    /// 确定时把（标识ID，值）交给 okAction，由它校验、保存并关闭窗体
    /// </summary>
    public partial class ProjectSettingDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private XFunc<string, string> _getTagValueFunc;
        private XAction<Form, Dictionary<string, string>> _okAction;
        private string _tagCategory;

        public ProjectSettingDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, string title,
            XFunc<string, string> getTagValueFunc, XAction<Form, Dictionary<string, string>> okAction, string tagCategory = "工程概况")
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _getTagValueFunc = getTagValueFunc;
            _okAction = okAction;
            _tagCategory = tagCategory;

            InitializeComponent();

            this.Text = title;
            TagGridView.AutoGenerateColumns = false;
        }

        protected override bool HandleEnterKey => false;

        private void ProjectSettingDialog_Shown(object sender, EventArgs e)
        {
            // 分类按枚举的 Description 匹配（如 TagCategory.A 为“工程概况”）
            var category = typeof(TagCategory).GetFields().FirstOrDefault(m => m.GetCustomAttribute<DescriptionAttribute>()?.Description == _tagCategory)?.GetValue(null);
            // A null command result gives an empty grid. If no enum field's Description matches
            // _tagCategory, category is null, and only tags whose Category equals null are kept.
            var tags = _commandSender.SendAndGetResult<List<TagInfo>, GetTagInfosCommand>(new GetTagInfosCommand(), m => m.ReturnList)
                ?.FindAll(m => Equals(m.Category, category)) ?? new List<TagInfo>();
            // 只列出有值的叶子标识，分组标识不列出
            foreach (var tag in tags)
            {
                // Leaf test looks only within the same category's list, so a tag whose children
                // are in another category still counts as a leaf.
                if (!tags.Exists(m => m.ParentId == tag.Id))
                {
                    int index = TagGridView.Rows.Add(tag.Name, _getTagValueFunc?.Invoke(tag.Id));
                    // Row Tag holds the tag Id. OKButton_Click casts it back to string as the
                    // dictionary key.
                    TagGridView.Rows[index].Tag = tag.Id;
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // With EditOnEnter a cell may still be in edit mode. EndEdit commits it first, or the
            // typed value would be missed.
            TagGridView.EndEdit();
            var tagValues = new Dictionary<string, string>();
            foreach (DataGridViewRow row in TagGridView.Rows)
            {
                // Values are trimmed, and an empty cell gives an empty string. If two rows carry
                // the same Id, the later row wins.
                tagValues[(string)row.Tag] = Convert.ToString(row.Cells[TagGridView_Value.Index].Value)?.Trim();
            }
            // Nothing closes the form here. okAction receives it and decides whether to close.
            _okAction?.Invoke(this, tagValues);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
