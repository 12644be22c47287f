/*
 * Lets the user pick an inspection-form template from a tree of system and user templates, shows
 * it in a spreadsheet control pre-filled with project data, and hands the edited content back.
 * When the dialog is first shown, it builds the tree, and selecting the first node loads that
 * template through OpenCell. Double-clicks, edits and deletes in the cell are all routed through
 * one action and one veto function, which decide per linked tag what happens. The nullable apply
 * date `_byDateTime` is shared between the cell, the relation grid and the final result. When a
 * current info id and relation rows are supplied, OK returns a per-info date map alongside the
 * cell bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NY.Cell;
using NY.Cell.Model;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.Projects.BaoYans;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserTemplates;
using WELMEREL.Cell;
using WELMEREL.Cell.BaoYan;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Mbs;
using GetInfosCommand = WELMEREL.AppContract.Commands.UserTemplates.GetInfosCommand;
using GetTagFullNameCommand = WELMEREL.AppContract.Commands.DataProxy.TagData.GetTagFullNameCommand;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// The Shown event must run before any template is loaded, because it fills the tree whose
    /// selection triggers loading; every later node selection reopens the cell from scratch.
    /// </summary>
    public class SelectInfoForBYDDialog : NY.Common.WinForm.Dialogs.DialogBase
    {
        /// <summary>
        /// Tag ids whose cells the software fills itself: double-clicking them does nothing, and
        /// editing or deleting them prompts the user to keep or cancel auto-fill.
        /// </summary>
        private readonly List<string> _autoFillTagIds = LinkCodes.AutoFillTagIds;
        private NY.Common.Bus.ICommandSender _commandSender;
        private NY.Common.Bus.IEventPublisher _eventPublisher;

        private NY.Common.Logging.ILogFactory _logFactory;
        private NY.Common.Logging.ILog _log;

        private string _infoFbfxName;
        private string _infoPartName;
        private string _originalTableName;
        /// <summary>
        /// Receives this form and the packed result when OK is clicked; nothing in this class
        /// closes the dialog itself.
        /// </summary>
        private NY.Common.Delegates.XAction<Form, SelectInfoForBYDDialog.ResultModel> _okHandler;
        /// <summary>
        /// Readonly and set only in the constructor; it switches on the relation grid, the date
        /// bookkeeping on e13 double-clicks, and the date map in the result.
        /// </summary>
        private readonly bool _withDateHandler;
        private readonly string _currentInfoId;
        private readonly List<RelationInfo> _currentRelationInfo;

        /// <summary>
        /// Given a tag id, returns the stored project value as text that may hold several lines;
        /// only tag ids beginning with "A" or "a" go through this and its save counterpart.
        /// </summary>
        private NY.Common.Delegates.XFunc<string, string> _getProjectTagValue;
        private NY.Common.Delegates.XAction<string, string> _saveProjectTagValue;
        /// <summary>
        /// Current apply date: it starts from the constructor argument, is replaced when an e13
        /// cell is double-clicked, and is the base for every relation-grid date and the result's
        /// ApplyDate.
        /// </summary>
        private DateTime? _byDateTime;
        /// <summary>
        /// OpenCell runs on every tree selection, so this flag keeps the three cell event handlers
        /// from being attached more than once, which would otherwise fire each handler repeatedly
        /// per click.
        /// </summary>
        private bool _cellEventHadBind;

        public AxCELL50Lib.AxCell Cell;
        private TreeView TemplateTreeView;
        private Button OKButton;
        private SplitContainer splitContainer1;
        private Panel panel3;
        private Panel panel2;
        private ImageList TreeViewNodeImageList;
        private DataGridView GridView;
        private HelpProvider helpProvider1;
        private DataGridViewTextBoxColumn GridView_Name;
        private DataGridViewTextBoxColumn GridView_Date;
        private DataGridViewButtonColumn GridView_MinusDay;
        private DataGridViewButtonColumn GridView_PlusDay;
        private SplitContainer splitContainer2;
        private IContainer components = null;

        /// <summary>
        /// 报验单按日期关联表设置
        /// </summary>
        /// <param name="commandSender"></param>
        /// <param name="eventPublisher"></param>
        /// <param name="logFactory"></param>
        /// <param name="infoFbfxName"></param>
        /// <param name="infoPartName"></param>
        /// <param name="originalTableName">原表名</param>
        /// <param name="getProjectTagValue"></param>
        /// <param name="saveProjectTagValue"></param>
        /// <param name="okHandler"></param>
        /// <param name="currentInfoApplyDate">当前资料的验收日期</param>
        /// <param name="currentInfoId">当前资料的Id</param>
        /// <param name="currentRelationInfo">当前资料的关联信息，用于验收日期调整</param>
        public SelectInfoForBYDDialog(ICommandSender commandSender, IEventPublisher eventPublisher, NY.Common.Logging.ILogFactory logFactory
            , string infoFbfxName, string infoPartName, string originalTableName, XFunc<string, string> getProjectTagValue,
            XAction<string, string> saveProjectTagValue,  XAction<Form, ResultModel> okHandler, DateTime? currentInfoApplyDate, string currentInfoId = null, List<RelationInfo> currentRelationInfo = null)
        {
            // Callbacks and names are stored before InitializeComponent, so no control event can
            // see them unset; no designer event touches them during construction.
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<SelectInfoForBYDDialog>();

            _getProjectTagValue = getProjectTagValue;
            _saveProjectTagValue = saveProjectTagValue;
            _okHandler = okHandler;
            _infoFbfxName = infoFbfxName;
            _infoPartName = infoPartName;
            _originalTableName = originalTableName;
            _currentInfoId = currentInfoId;
            _currentRelationInfo = currentRelationInfo;
            _byDateTime = currentInfoApplyDate;

            InitializeComponent();

            helpProvider1.SetShowHelp(this, true);
            this.HelpButton = true;

            GridView.AutoGenerateColumns = false;

            // Both a non-empty id and at least one relation row are required; a null list makes
            // the `?.Count > 0` test false, so the dialog runs without date handling.
            if (!string.IsNullOrEmpty(currentInfoId) && currentRelationInfo?.Count > 0)
            {
                _withDateHandler = true;
            }

            if (_withDateHandler)
            {
                // With dates, the bottom panel is tall enough for the grid plus the OK button;
                // without them it shrinks to 40 and only the button remains visible.
                panel2.Height = 140;
            }
            else
            {
                panel2.Height = 40;
                GridView.Visible = false;
            }
            
            // Cell is created inside InitializeComponent, so registration has to come after it.
            CellUtils.Register(Cell);
        }

        /// <summary>
        /// Uses the enum name of the node's InfoType as the ImageList key for both states, so a
        /// node only gets its icon if an image is registered under that exact name.
        /// </summary>
        private void SetNodeImage(TreeNode node)
        {
            var info = (Info) node.Tag;
            var infoType = info.InfoType.ToString();
            node.ImageKey = infoType;
            node.SelectedImageKey = infoType;
        }


        /// <summary>
        /// Rebuilds the grid rows from the relation list each time, so any +/- or typed changes are
        /// discarded whenever it runs. A row's date is the apply date shifted by DateDiffer days
        /// (apply day D with DateDiffer -3 shows D minus 3 days); a null DateDiffer or a null apply
        /// date leaves the date blank.
        /// </summary>
        private void BindRelationGridView()
        {
            DateTime? currentApplyDate = _byDateTime;
            var relationDatas = _currentRelationInfo.Mapping(m => new RelationData()
            {
                InfoId = m.InfoId,
                Title = m.Title,
                Date = m.DateDiffer == null || !currentApplyDate.HasValue
                    ? default(DateTime?)
                    : currentApplyDate.Value.AddDays(m.DateDiffer.Value)
            });
            this.GridView.DataSource = relationDatas;
        }

        /// <summary>
        /// Builds a tree node for a user template, using Id as the node key and keeping the entity
        /// in Tag so AfterSelect can tell user nodes from system ones by type.
        /// </summary>
        private TreeNode MappingUserInfoNode(WELMEREL.Contract.Entities.UserTables.Info info)
        {
            var userInfoNode = new TreeNode();
            userInfoNode.Text = info.Name;
            userInfoNode.Name = info.Id;
            userInfoNode.Tag = info;
            userInfoNode.ImageKey = info.InfoType.ToString();
            userInfoNode.SelectedImageKey = info.InfoType.ToString();
            return userInfoNode;
        }

        /// <summary>
        /// Depth-first: for each child, the node is attached before its own children are searched,
        /// so the whole subtree under parentNode is built from the flat list in one pass.
        /// </summary>
        private bool BindUserChildTreeViewAndContinue(TreeNode parentNode, List<WELMEREL.Contract.Entities.UserTables.Info> infos)
        {
            var parentNodeTag = (WELMEREL.Contract.Entities.UserTables.Info) parentNode.Tag;

            // Children are the infos whose ParentId matches the parent's Id ignoring case, ordered
            // by SortNo and then Name through the project's OrderBy extension.
            var childInfos =
                infos.FindAll(m => StringUtils.CommonCompare(m.ParentId, parentNodeTag.Id, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(m => m.SortNo, true, m => m.Name, true);

            foreach (var childInfo in childInfos)
            {
                var node = MappingUserInfoNode(childInfo);

                // Invoke keeps node insertion on the UI thread; when called from the UI thread, as
                // from the Shown handler, it runs inline.
                this.Invoke(() => { parentNode.Nodes.Add(node); });

                if (!BindUserChildTreeViewAndContinue(node, infos))
                {
                    return false;
                }
            }

            return true;
        }

        private void BindUserTreeView(List<WELMEREL.Contract.Entities.UserTables.Info> infos, TreeNode rootNode)
        {
            // Only entries whose ParentId is exactly the string "2" become top-level nodes under
            // the user root; everything else is reached only through recursion from them.
            var infos1 = infos.FindAll(m => m.ParentId == "2");
            foreach (var info in infos1)
            {
                var node = MappingUserInfoNode(info);
                this.Invoke(() => { rootNode.Nodes.Add(node); });

                if (!BindUserChildTreeViewAndContinue(node, infos))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the system branch: the specification-type entries directly under the national
        /// template root, followed by the directory whose name equals the configured province's
        /// name, with that directory's direct children one level deep.
        /// </summary>
        private void BindSystemTables()
        {
            var setting =
                _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(
                    new GetAppSettingCommand(), m => m.ReturnSetting);

            // ProvinceId is nullable; reading `.Value` throws InvalidOperationException when no
            // province is configured.
            var provinceName = Provinces.ProvinceNames.GetValue(setting.ProvinceId.Value);

            var systemRootNode = new TreeNode("系统报验单");
            systemRootNode.ImageKey = "home";
            systemRootNode.SelectedImageKey = "home";

            TemplateTreeView.Nodes.Add(systemRootNode);

            var dbFilePath =
                _commandSender.SendAndGetResult<string, GetSystemTemplateDbFilePathCommand>(
                    new GetSystemTemplateDbFilePathCommand(), m => m.ReturnDbFilePath);
            // The template root is located by a fixed URI inside the system template database
            // whose path was just fetched.
            var baoYangTemplateRootInfo = _commandSender.SendAndGetResult<Info, GetInfoByUriCommand>(
                new GetInfoByUriCommand()
                {
                    DbFileName = dbFilePath,
                    InfoUri = "SYSTEM_TEMPLATE:全国系统模板/报验单"
                }, m => m.ReturnInfo);

            // A null list from the query flows through as null, leaving both lookups below null
            // and the system root empty.
            var sysInfos = _commandSender.SendAndGetResult<List<Info>, QueryInfoByParentCommand>(
                    new QueryInfoByParentCommand(dbFilePath, baoYangTemplateRootInfo.Id),
                    m => m.ReturnList)
                ?.OrderBy(m => m.SortNo, true);

            var shengInfo = sysInfos?.FindAll(m => m.InfoType == InfoType.规格书);
            // Find returns only the first directory entry matching the province name; any later
            // duplicates are ignored.
            var hangyeInfo = sysInfos?.Find(m => m.InfoType == InfoType.目录 && m.Name == provinceName);

            if (shengInfo?.Count > 0)
            {
                foreach (var sInfo in shengInfo)
                {
                    var node = new TreeNode(sInfo.Name);
                    node.Name = sInfo.Name;
                    node.Tag = sInfo;
                    SetNodeImage(node);
                    systemRootNode.Nodes.Add(node);
                }
            }

            if (hangyeInfo != null)
            {
                var childInfos1 = _commandSender.SendAndGetResult<List<Info>, QueryInfoByParentCommand>(
                        new QueryInfoByParentCommand(dbFilePath, hangyeInfo.Id),
                        m => m.ReturnList)
                    ?.OrderBy(m => m.SortNo, true);

                var node = new TreeNode(hangyeInfo.Name);
                node.Name = hangyeInfo.Name;
                node.Tag = hangyeInfo;
                SetNodeImage(node);
                systemRootNode.Nodes.Add(node);

                if (childInfos1?.Count > 0)
                {
                    foreach (var childInfo in childInfos1)
                    {
                        var childInfoNode = new TreeNode(childInfo.Name);
                        childInfoNode.Name = childInfo.Name;
                        childInfoNode.Tag = childInfo;
                        SetNodeImage(childInfoNode);
                        node.Nodes.Add(childInfoNode);
                    }
                }

                node.Expand();
            }

            // Setting SelectedNode raises AfterSelect, which loads that template; this is how the
            // first template gets opened when the dialog appears. The system root is Nodes[0]
            // because this method runs before the user branch is added.
            if (systemRootNode.Nodes.Count > 0)
            {
                TemplateTreeView.SelectedNode = systemRootNode.Nodes[0];
            }
            else
            {
                TemplateTreeView.SelectedNode = TemplateTreeView.Nodes[0];
            }

            systemRootNode.Expand();
        }

        /// <summary>
        /// Adds the user branch after the system one, so the system root stays first in the tree.
        /// </summary>
        private void BindUserTabels()
        {
            var infos = _commandSender.SendAndGetResult<List<WELMEREL.Contract.Entities.UserTables.Info>, GetInfosCommand>(
                new GetInfosCommand(), m => m.ReturnData);

            var userRootNode = new TreeNode("我的报验单");
            userRootNode.ImageKey = "home";
            userRootNode.SelectedImageKey = "home";
            TemplateTreeView.Nodes.Add(userRootNode);


            BindUserTreeView(infos, userRootNode);

            userRootNode.Expand();
        }




        /// <summary>
        /// Returns the double-click behaviour as a delegate; the checks run in order and the first
        /// match wins, so a cell with date style 12 gets the date picker even if its tag is
        /// auto-filled.
        /// </summary>
        private XAction<AxCELL50Lib.AxCell, CellPosition> GetCellDoubleClickAction()
        {
            return (cell, position) =>
            {
                var col = position.Col;
                var row = position.Row;
                var sheet = position.Sheet;

                if (cell.GetCellDateStyle(col, row, sheet) == 12)
                {
                    cell.ShowDateSet(position);
                    return;
                }

                if (cell.GetInputType(sheet, col, row) == InputType.CheckBox)
                {
                    return;
                }

                var linkModel = cell.GetCellLinkModel(col, row, sheet);
                if (linkModel == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(linkModel.Note))
                {
                    return;
                }

                // Auto-filled tags and the e901/e902 cells are handled by the edit-veto function
                // instead, so double-click ignores them.
                if (_autoFillTagIds.Contains(linkModel.Note))
                {
                    return;
                }

                if (linkModel.Note == "e901" || linkModel.Note == "e902")
                {
                    return;
                }

                if ("e1".Equals(linkModel.Note, StringComparison.OrdinalIgnoreCase))
                {
                    cell.ShowDateSet(position);
                    return;
                }

                // After the date picker closes, the cell text becomes the new apply date; text
                // DateTime.TryParse cannot read clears `_byDateTime`, which blanks every relation
                // date on the rebind.
                if ("e13".Equals(linkModel.Note, StringComparison.OrdinalIgnoreCase))
                {
                    cell.ShowDateSet(position);

                    if (this._withDateHandler)
                    {
                        var text = cell.GetCellString(position);
                        if (DateTime.TryParse(text, out var dt))
                        {
                            _byDateTime = dt;
                        }
                        else
                        {
                            _byDateTime = null;
                        }

                        this.BindRelationGridView();
                    }

                    return;
                }

                if (linkModel.Note == "a114")
                {
                    return;
                }

                // Ordinal case matters here: StartsWith("e") is case-sensitive, so a note such as
                // "E5" is not skipped and falls through to the tag value dialog.
                if (linkModel.Note.StartsWith("e"))
                {
                    return;
                }

                // The cell's current text is passed to the value dialog as its initial content.
                var varContent = cell.GetCellString(col, row, sheet);

                // The tag's full display name depends on the configured province; `.Value` throws
                // if no province id is set.
                var fullName = _commandSender.SendAndGetResult<string, GetTagFullNameCommand>(
                    new GetTagFullNameCommand(linkModel.Note,
                        _commandSender.SendAndGetResult<int?, GetAppSettingCommand>(new GetAppSettingCommand(),
                            m => m.ReturnSetting.ProvinceId).Value),
                    m => m.ReturnFullName);

                using (var form = new TagValueSelectDialog(_commandSender, _eventPublisher, _logFactory, fullName, () =>
                    {
                        // Tag ids starting with "A" in any case read from project values through
                        // the callback; all other ids read from user tag values. Both are split
                        // into lines, dropping blanks, so "x\r\n\r\ny" yields two entries.
                        if (linkModel.Note.StartsWith("A", StringComparison.OrdinalIgnoreCase))
                        {
                            return this._getProjectTagValue.Invoke(linkModel.Note)?.Split(Environment.NewLine.ToCharArray(),
                                StringSplitOptions.RemoveEmptyEntries);
                        }
                        else
                        {
                            return _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(
                                    new GetUserTagValueCommand()
                                    {
                                        TagId1 = linkModel.Note
                                    },
                                    m => m.ReturnValue)
                                ?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        }
                    }, varContent,
                    newSettingValues =>
                    {
                        // Saving joins the chosen values back with newlines; a null selection
                        // stores an empty string, not nothing.
                        var tagValue = newSettingValues == null
                            ? string.Empty
                            : string.Join(Environment.NewLine, newSettingValues);

                        if (linkModel.Note.StartsWith("A", StringComparison.OrdinalIgnoreCase))
                        {
                            this._saveProjectTagValue.Invoke(linkModel.Note, tagValue);
                        }
                        else
                        {
                            _commandSender.Send(new SaveUserTagValueCommand()
                            {
                                TagId = linkModel.Note,
                                Value = tagValue
                            });
                        }
                    }))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    // Only on OK does the returned content replace the cell text and get committed
                    // with SaveEdit; the tag values themselves are saved through the callback
                    // above.
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        cell.SetCellString(col, row, sheet, form.ReturnContent);
                        cell.SaveEdit();
                    }
                }
            };
        }

        /// <summary>
        /// Veto function for editing and deleting cells: for e901, e902 and auto-fill tags it
        /// refuses the change and supplies a follow-up action; it returns null for every other
        /// cell, which the handlers treat as allowed.
        /// </summary>
        private XFunc<AllowChangeResult, AxCELL50Lib.AxCell, CellPosition> GetCellAllowChangeFunc()
        {
            return (cell, position) =>
            {
                var linkModel = cell.GetCellLinkModel(position);
                if (linkModel != null)
                {
                    if (linkModel.Note == "e901")
                    {
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                // The worker thread only calls Invoke, so the dialog runs on the
                                // UI thread after the current cell event has returned and its
                                // approve value has been read.
                                new Thread(new ParameterizedThreadStart(obj =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // With no stored setting, both names default to manual
                                        // entry; the current cell text is offered to the form only
                                        // when table-name auto-fill is off.
                                        var setting = BaoYanModel.GetBaoYanSetting(cell);
                                        if (setting == null)
                                        {
                                            setting = new BaoYanModel();
                                            setting.TableNameAutoFill = false;
                                            setting.WorkNameAutoFill = false;
                                        }

                                        using (var form = new TableNameSettingForm(_infoFbfxName,
                                            setting.TableNameAutoFill,
                                            setting.TableNameAutoFillSubffix, setting.TableNameAutoFill ? null : cell.GetCellString(position)))
                                        {
                                            form.StartPosition = FormStartPosition.CenterParent;
                                            if (form.ShowDialog(this) == DialogResult.OK)
                                            {
                                                // Manual text is written only when auto-fill was
                                                // turned off; the choice is saved either way, and
                                                // RefreshCell re-applies the names.
                                                if (!form.Result.AutoFill)
                                                {
                                                    cell.SetCellString(position, form.Result.Text);
                                                }

                                                BaoYanModel.SaveTableNameSetting(cell, form.Result.AutoFill,
                                                    form.Result.AutoFillSubFixx);
                                                BaoYanModel.RefreshCell(cell, this._infoFbfxName, this._infoPartName);
                                            }
                                        }
                                    });
                                })).Start();
                            }
                        };
                    }

                    if (linkModel.Note == "e902")
                    {
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                new Thread(new ParameterizedThreadStart(obj =>
                                {
                                    this.Invoke(() =>
                                    {
                                        var setting = BaoYanModel.GetBaoYanSetting(cell);
                                        if (setting == null)
                                        {
                                            setting = new BaoYanModel();
                                            setting.TableNameAutoFill = false;
                                            setting.WorkNameAutoFill = false;
                                        }

                                        // Stays null if the user cancels, which skips saving and
                                        // refreshing below.
                                        bool? resultAutoFill = null;
                                        string resultAutoFillSubFixx = null;
                                        string resultText = null;
                                        // The work-name form depends on which names exist: a part
                                        // name with an fbfx name uses the form with both, a part
                                        // name alone uses the one without table name, and no part
                                        // name uses the plain form even when the fbfx name is
                                        // empty.
                                        if (!string.IsNullOrEmpty(_infoPartName))
                                        {
                                            if (!string.IsNullOrEmpty(_infoFbfxName))
                                            {
                                                using (var form = new WorkNameWithPartSettingForm(_infoPartName,
                                                           _infoFbfxName,
                                                           setting.WorkNameAutoFill,
                                                           setting.WorkNameAutoFillSubffix, setting.WorkNameAutoFill ? null : cell.GetCellString(position)))
                                                {
                                                    form.StartPosition = FormStartPosition.CenterParent;
                                                    if (form.ShowDialog(this) == DialogResult.OK)
                                                    {
                                                        resultAutoFill = form.Result.AutoFill;
                                                        resultAutoFillSubFixx = form.Result.AutoFillSubFixx;
                                                        resultText = form.Result.Text;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                using (var form = new WorkNameWithPartWithoutTableNameSettingForm(
                                                           _infoPartName,
                                                           setting.WorkNameAutoFill,
                                                           setting.WorkNameAutoFillSubffix, setting.WorkNameAutoFill ? null : cell.GetCellString(position)))
                                                {
                                                    form.StartPosition = FormStartPosition.CenterParent;
                                                    if (form.ShowDialog(this) == DialogResult.OK)
                                                    {
                                                        resultAutoFill = form.Result.AutoFill;
                                                        resultAutoFillSubFixx = form.Result.AutoFillSubFixx;
                                                        resultText = form.Result.Text;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            using (var form = new WorkNameSettingForm(_infoFbfxName,
                                                       setting.WorkNameAutoFill,
                                                       setting.WorkNameAutoFillSubffix, setting.WorkNameAutoFill ? null : cell.GetCellString(position)))
                                            {
                                                form.StartPosition = FormStartPosition.CenterParent;
                                                if (form.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    resultAutoFill = form.Result.AutoFill;
                                                    resultAutoFillSubFixx = form.Result.AutoFillSubFixx;
                                                    resultText = form.Result.Text;
                                                }
                                            }
                                        }

                                        if (resultAutoFill.HasValue)
                                        {
                                            if (!resultAutoFill.Value)
                                            {
                                                cell.SetCellString(position, resultText);
                                            }

                                            BaoYanModel.SaveWorkNameSetting(cell, resultAutoFill.Value,
                                                resultAutoFillSubFixx);
                                            BaoYanModel.RefreshCell(cell, this._infoFbfxName, this._infoPartName);
                                        }
                                    });
                                })).Start();
                            }
                        };
                    }

                    if (_autoFillTagIds.Contains(linkModel.Note))
                    {
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                new Thread(new ParameterizedThreadStart(obj =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // Escape maps to the "2" button, so only an explicit click
                                        // on the cancel-auto-fill button returns "1".
                                        var result = MessageDialog.ShowMessageAndGetResultCode(this, $"该区域为软件自动填写！", new MessageDialog.ButtonItem()
                                        {
                                            Code = "2",
                                            Text = "知道了",
                                            Key = Keys.Escape
                                        }, new MessageDialog.ButtonItem()
                                        {
                                            Code = "1",
                                            Text = "取消自动填写"
                                        });

                                        if (result == "1")
                                        {
                                            // Removes the link from the whole area holding the
                                            // cell, then starts editing at that position so the
                                            // user can type over it.
                                            _commandSender.Send(new ClearLinkToCellCommand()
                                            {
                                                Cell = cell,
                                                Area = cell.GetAreaOnPostion(position)
                                            });

                                            cell.StartEdit(position.Col, position.Row);
                                        }
                                    });
                                })).Start();
                            }
                        };
                    }
                }

                return null;
            };
        }

        /// <summary>
        /// Loads template bytes into the cell and fills it in a fixed order: project and tag
        /// values, then the current date if the app setting asks for it, then the apply date, then
        /// names, and finally the e903 cells. Later fills overwrite earlier ones where their cells
        /// overlap.
        /// </summary>
        private void OpenCell(byte[] content)
        {
            var setting =
                _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(
                    new GetAppSettingCommand(), m => m.ReturnSetting);


            // Handlers are attached before SetContent and stay attached across later loads,
            // because the same Cell instance is reused for every template.
            if (!_cellEventHadBind)
            {
                Cell.MouseDClick += Cell_MouseDClick;
                Cell.AllowEditCell += Cell_AllowEditCell;
                Cell.AllowDelCell += Cell_AllowDelCell;

                _cellEventHadBind = true;
            }

            Cell.SetContent(content);

            // Called for every sheet index from 0 up to one below the sheet count, so multi-sheet
            // templates get the same label settings.
            for (int i = 0; i < Cell.GetTotalSheets(); i++)
            {
                Cell.ShowSideLabel(0, i);
                Cell.ShowTopLabel(0, i);
            }



            _commandSender.Send(new FillProjectSettingCommand()
            {
                Cell = Cell,

                AllFill = true,
                GetProjectTagFirstValue = tagId =>
                {
                    // Only the first line of a stored value is filled: with the newline characters
                    // as separators and empty entries kept, "a\r\nb" splits to "a", "", "b" and
                    // yields "a", while a value starting with a newline yields an empty string.
                    var firstValue = _getProjectTagValue.Invoke(tagId);
                    return firstValue?.Split(Environment.NewLine.ToCharArray())?.FirstOrDefault();
                },
                GetTagFirstValue = tagId =>
                {
                    var firstValue = _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(
                        new GetUserTagValueCommand()
                        {
                            TagId1 = tagId
                        },
                        m => m.ReturnValue);
                    return firstValue?.Split(Environment.NewLine.ToCharArray())?.FirstOrDefault();
                }
            });

            if (setting.AutoFillCurrentDataTime)
            {
                _commandSender.Send(new FillDateTimeCommand()
                {
                    Cell = Cell
                });
            }

            // The inspection date is written into the form, and the grid, when in use, is
            // recomputed from it on every template open.
            if (_byDateTime.HasValue)
            {
                _commandSender.Send(new FillBaoYanDateTimeCommand()
                {
                    Cell = Cell,
                    DateTime = _byDateTime.Value
                });
                if (this._withDateHandler)
                {
                    this.BindRelationGridView();
                }
            }


            // Each newly opened template is reset to auto-fill for both the table name and the
            // work name, discarding any manual choice made on a previously shown template.
            BaoYanModel.SaveTableNameSetting(Cell, true, null);
            BaoYanModel.SaveWorkNameSetting(Cell, true, null);
            BaoYanModel.RefreshCell(Cell, _infoFbfxName, _infoPartName);

            var vars = Cell.GetCellLinkVarInfos();
            foreach (var varInfo in vars)
            {
                var linkModel = Cell.GetCellLinkModel(varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (linkModel == null)
                {
                    continue;
                }

                // Every cell linked to e903 receives the name passed in as the original table
                // name.
                if (linkModel.Note == "e903")
                {
                    Cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, _originalTableName);
                }
            }

            // Moves the cursor to the first row and column of the first sheet after all fills.
            Cell.Goto(new CellPosition() { Sheet = 0, Row = 1, Col = 1});
        }

        /// <summary>
        /// Sheet comes from the control's current sheet because the event carries only row and
        /// column.
        /// </summary>
        private void Cell_MouseDClick(object sender, AxCELL50Lib._DCell2000Events_MouseDClickEvent e)
        {
            var cell = (AxCELL50Lib.AxCell) sender;
            var action = GetCellDoubleClickAction();

            action.Invoke(cell, new CellPosition()
            {
                Sheet = cell.GetCurSheet(),
                Row = e.row,
                Col = e.col
            });
        }

        /// <summary>
        /// Denies the edit with approve 0 when the veto says so, and queues a move of the cursor to
        /// 0,0 through the same thread-then-Invoke pattern so it happens after the event returns.
        /// NextAction runs after approve is set, whatever the decision.
        /// </summary>
        private void Cell_AllowEditCell(object sender, AxCELL50Lib._DCell2000Events_AllowEditCellEvent e)
        {
            var cell = (AxCELL50Lib.AxCell) sender;

            var result = GetCellAllowChangeFunc().Invoke(cell, new CellPosition()
            {
                Sheet = cell.GetCurSheet(),
                Row = e.row,
                Col = e.col
            });

            if (result?.AllowChange == false)
            {
                e.approve = 0;

                new Thread(new ParameterizedThreadStart(obj =>
                {
                    this.Invoke(() =>
                    {
                        cell.MoveToCell(0, 0);
                    });
                })).Start();
            }
            else
            {
                e.approve = 1;
            }

            result?.NextAction?.Invoke();
        }

        /// <summary>
        /// Mirrors the edit handler for deletions, so deleting an e901, e902 or auto-fill cell
        /// triggers the same settings dialogs or prompt as editing it.
        /// </summary>
        private void Cell_AllowDelCell(object sender, AxCELL50Lib._DCell2000Events_AllowDelCellEvent e)
        {
            var cell = (AxCELL50Lib.AxCell) sender;

            var result = GetCellAllowChangeFunc().Invoke(cell, new CellPosition()
            {
                Sheet = cell.GetCurSheet(),
                Row = e.row,
                Col = e.col
            });

            if (result?.AllowChange == false)
            {
                e.approve = 0;

                new Thread(new ParameterizedThreadStart(obj =>
                {
                    this.Invoke(() =>
                    {
                        cell.MoveToCell(0, 0);
                    });
                })).Start();
            }
            else
            {
                e.approve = 1;
            }

            result?.NextAction?.Invoke();
        }

        /// <summary>
        /// Clearing first lets the system and user branches be rebuilt from fresh command results;
        /// the grid is bound here for the initial apply date, even before any template fills.
        /// </summary>
        private void SelectTableForBYDDialog_Shown(object sender, EventArgs e)
        {
            TemplateTreeView.Nodes.Clear();

            BindSystemTables();

            BindUserTabels();

            if (this._withDateHandler)
            {
                this.BindRelationGridView();
            }
        }

        /// <summary>
        /// Maps the selected node to template bytes: system entries come from the system database,
        /// user entries through the user-template command, and directory or root nodes (whose Tag
        /// is not an info) get nothing.
        /// </summary>
        private void TemplateTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var dbFilePath =
                _commandSender.SendAndGetResult<string, GetSystemTemplateDbFilePathCommand>(
                    new GetSystemTemplateDbFilePathCommand(), m => m.ReturnDbFilePath);

            byte[] content;

            if (e.Node.Tag is Info)
            {
                var info = (Info) e.Node.Tag;

                if (info.InfoType == InfoType.目录)
                {
                    content = null;
                }
                else
                {
                    content = _commandSender.SendAndGetResult<byte[], GetInfoCellCommand>(new GetInfoCellCommand()
                    {
                        DbFileName = dbFilePath,
                        InfoId = info.Id
                    }, m => m.ReturnCellContent);
                }
            }
            else if (e.Node.Tag is WELMEREL.Contract.Entities.UserTables.Info)
            {
                var info = (WELMEREL.Contract.Entities.UserTables.Info) e.Node.Tag;

                if (info.InfoType == WELMEREL.Contract.Entities.UserTables.InfoType.目录)
                {
                    content = null;
                }
                else
                {
                    content = _commandSender.SendAndGetResult<byte[], GetUserInfoCellContentCommand>(
                        new GetUserInfoCellContentCommand()
                        {
                            Id = info.Id
                        }, m => m.ReturnCellContent);
                }
            }
            else
            {
                content = null;
            }

            // Nothing to show still opens a cell: a temporary blank cell with the default image
            // supplies the bytes and is disposed once they are read.
            if (content == null)
            {
                using (var cell = CellUtils.CreateCell(CellUtils.GetBlankCellContent()))
                {
                    cell.SetDefaultImage();
                    content = cell.GetContent();
                }
            }

            this.OpenCell(content);
        }

        /// <summary>
        /// Grid row model; Date is settable so typed edits and the +/- buttons write straight into
        /// it.
        /// </summary>
        private class RelationData
        {
            public string InfoId { get; set; }
            public string Title { get; set; }

            public DateTime? Date { get; set; }
        }

        /// <summary>
        /// Packs the current cell bytes and, in date mode, a map from info id to date: the current
        /// info gets `_byDateTime` and each grid row gets its possibly adjusted date.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            byte[] cellContent = Cell.GetContent();

            var result = new ResultModel()
            {
                CellContent = cellContent
            };

            if (this._withDateHandler)
            {
                var dict = new Dictionary<string, DateTime?>();

                // Dictionary.Add throws ArgumentException if a relation row repeats an InfoId or
                // matches the current info id.
                dict.Add(_currentInfoId, _byDateTime);

                var relationDatas = this.GridView.DataSource as List<RelationData>;
                foreach (var relationData in relationDatas)
                {
                    dict.Add(relationData.InfoId, relationData.Date);
                }

                result.DateData = new ResultModel.DateModel()
                {
                    ApplyDate = _byDateTime,
                    InfoApplyDates = dict
                };
            }

            this._okHandler(this, result);
        }

        /// <summary>
        /// Header clicks (row -1) are ignored; each +/- click shifts that row's date by one day,
        /// and blank dates stay blank.
        /// </summary>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            var dgv = (DataGridView)sender;
            var row = dgv.Rows[e.RowIndex];
            var data = (RelationData)row.DataBoundItem;

            if (e.ColumnIndex == dgv.Columns.IndexOf(GridView_PlusDay))
            {
                if (data.Date.HasValue)
                {
                    data.Date = data.Date.Value.AddDays(1);
                    // RelationData raises no change notifications, so the grid is refreshed by
                    // hand to show the new date.
                    dgv.Refresh();
                }
            }
            else if (e.ColumnIndex == dgv.Columns.IndexOf(GridView_MinusDay))
            {
                if (data.Date.HasValue)
                {
                    data.Date = data.Date.Value.AddDays(-1);
                    dgv.Refresh();
                }
            }
        }

        /// <summary>
        /// Only the date column is checked; empty text passes, and unparsable text cancels
        /// validation, reverts the edit and shows a sample date in the current culture's short
        /// format.
        /// </summary>
        private void GridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            if (e.RowIndex < 0)
            {
                dgv.CancelEdit();
                return;
            }

            var row = dgv.Rows[e.RowIndex];
            var data = (RelationData)row.DataBoundItem;
            string text = e.FormattedValue?.ToString();
            if (!string.IsNullOrEmpty(text))
            {
                if (e.ColumnIndex == dgv.Columns.IndexOf(GridView_Date))
                {
                    if (DateTime.TryParse(text, out var dt))
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                        dgv.CancelEdit();
                        MessageBox.Show(this, $"请输入正确的日期（不要输入大写的数字），格式如:{DateTime.Now.ToShortDateString()}",
                            "输入内容不正确");
                    }
                }
            }
        }


        /// <summary>
        /// AllowChange false makes the cell handlers refuse the operation; NextAction, if set, is
        /// then run by the handler.
        /// </summary>
        public class AllowChangeResult
        {
            public bool AllowChange { get; set; }
            public XAction NextAction { get; set; }
        }

        /// <summary>
        /// DateData is null unless the dialog ran with date handling.
        /// </summary>
        public class ResultModel
        {
            public byte[] CellContent { get; set; }

            public DateModel DateData { get; set; }

            public class DateModel
            {
                public DateTime? ApplyDate { get; set; }
                public Dictionary<string, DateTime?> InfoApplyDates { get; set; }
            }
        }

        /// <summary>
        /// DateDiffer is a day offset from the apply date; null leaves that row's date blank.
        /// </summary>
        public class RelationInfo
        {
            public string InfoId { get; set; }
            public string Title { get; set; }

            public int? DateDiffer { get; set; }
        }

        /// <summary>
        /// Opens the app's help page, and cancelling the event stops WinForms from entering its
        /// question-mark help mode.
        /// </summary>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            _commandSender.Send(new ShowHelpPageCommand(this,
                ShowHelpPageCommand.PageType.编制报验单));

            e.Cancel = true;
        }

        protected override bool HandleEnterKey => false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree is fixed at 200 pixels on the left, with the cell above a
        /// bottom panel holding the grid and OK button. The grid's Title and Date columns bind by
        /// property name to RelationData, and the ± buttons show their column text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectInfoForBYDDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Cell = new AxCELL50Lib.AxCell();
            this.TemplateTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.OKButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.GridView = new System.Windows.Forms.DataGridView();
            this.GridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_MinusDay = new System.Windows.Forms.DataGridViewButtonColumn();
            this.GridView_PlusDay = new System.Windows.Forms.DataGridViewButtonColumn();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.Cell)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.SuspendLayout();
            // 
            // Cell
            // 
            this.Cell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cell.Enabled = true;
            this.Cell.Location = new System.Drawing.Point(0, 0);
            this.Cell.Name = "Cell";
            this.Cell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Cell.OcxState")));
            this.Cell.Size = new System.Drawing.Size(780, 461);
            this.Cell.TabIndex = 24;
            // 
            // TemplateTreeView
            // 
            this.TemplateTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TemplateTreeView.HideSelection = false;
            this.TemplateTreeView.ImageIndex = 0;
            this.TemplateTreeView.ImageList = this.TreeViewNodeImageList;
            this.TemplateTreeView.Location = new System.Drawing.Point(0, 0);
            this.TemplateTreeView.Name = "TemplateTreeView";
            this.TemplateTreeView.SelectedImageIndex = 0;
            this.TemplateTreeView.Size = new System.Drawing.Size(200, 661);
            this.TemplateTreeView.TabIndex = 29;
            this.TemplateTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TemplateTreeView_AfterSelect);
            // 
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "zi");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "li");
            this.TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            this.TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            this.TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            this.TreeViewNodeImageList.Images.SetKeyName(9, "other");
            this.TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            this.TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            this.TreeViewNodeImageList.Images.SetKeyName(12, "ohterFile_pdf");
            this.TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
            this.TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
            this.TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
            this.TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
            this.TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
            this.TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
            this.TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
            this.TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
            this.TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
            this.TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
            this.TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
            this.TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
            this.TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
            this.TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
            this.TreeViewNodeImageList.Images.SetKeyName(27, "home");
            this.TreeViewNodeImageList.Images.SetKeyName(28, "folder");
            this.TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            this.TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            this.TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OKButton.ForeColor = System.Drawing.Color.White;
            this.OKButton.Location = new System.Drawing.Point(5, 166);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 30);
            this.OKButton.TabIndex = 22;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.TemplateTreeView);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(984, 661);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 31;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Cell);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(780, 461);
            this.panel3.TabIndex = 26;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 461);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(780, 200);
            this.panel2.TabIndex = 25;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.GridView);
            this.splitContainer2.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer2.Panel2.Controls.Add(this.OKButton);
            this.splitContainer2.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer2.Size = new System.Drawing.Size(780, 200);
            this.splitContainer2.SplitterDistance = 690;
            this.splitContainer2.TabIndex = 33;
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.BackgroundColor = System.Drawing.Color.White;
            this.GridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView_Name,
            this.GridView_Date,
            this.GridView_MinusDay,
            this.GridView_PlusDay});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GridView.Location = new System.Drawing.Point(3, 3);
            this.GridView.MultiSelect = false;
            this.GridView.Name = "GridView";
            this.GridView.RowHeadersVisible = false;
            this.GridView.RowTemplate.Height = 23;
            this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView.Size = new System.Drawing.Size(684, 194);
            this.GridView.TabIndex = 32;
            this.GridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_CellContentClick);
            this.GridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GridView_CellValidating);
            // 
            // GridView_Name
            // 
            this.GridView_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GridView_Name.DataPropertyName = "Title";
            this.GridView_Name.FillWeight = 121.134F;
            this.GridView_Name.HeaderText = "关联表格";
            this.GridView_Name.Name = "GridView_Name";
            this.GridView_Name.ReadOnly = true;
            // 
            // GridView_Date
            // 
            this.GridView_Date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.GridView_Date.DataPropertyName = "Date";
            this.GridView_Date.FillWeight = 1F;
            this.GridView_Date.HeaderText = "验收日期";
            this.GridView_Date.MinimumWidth = 90;
            this.GridView_Date.Name = "GridView_Date";
            this.GridView_Date.Width = 90;
            // 
            // GridView_MinusDay
            // 
            this.GridView_MinusDay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.GridView_MinusDay.HeaderText = "-";
            this.GridView_MinusDay.MinimumWidth = 30;
            this.GridView_MinusDay.Name = "GridView_MinusDay";
            this.GridView_MinusDay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView_MinusDay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.GridView_MinusDay.Text = "-";
            this.GridView_MinusDay.UseColumnTextForButtonValue = true;
            this.GridView_MinusDay.Width = 30;
            // 
            // GridView_PlusDay
            // 
            this.GridView_PlusDay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.GridView_PlusDay.HeaderText = "+";
            this.GridView_PlusDay.MinimumWidth = 30;
            this.GridView_PlusDay.Name = "GridView_PlusDay";
            this.GridView_PlusDay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView_PlusDay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.GridView_PlusDay.Text = "+";
            this.GridView_PlusDay.UseColumnTextForButtonValue = true;
            this.GridView_PlusDay.Width = 30;
            // 
            // SelectInfoForBYDDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectInfoForBYDDialog";
            this.ShowIcon = false;
            this.Text = "生成报验单";
            this.Shown += new System.EventHandler(this.SelectTableForBYDDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.Cell)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
