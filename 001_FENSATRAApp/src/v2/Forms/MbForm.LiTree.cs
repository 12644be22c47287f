/*
 * Drives the example-tree side of the template form: selecting a node in the info tree or the
 * example tree opens its content through ShowCellCommand or ShowUserHomePageCommand, and the
 * callbacks passed with that command keep the shared fields _openedInfoNode, _templateCellShowed
 * and _saveCurrentOpenCellAction in step with whichever cell is open. LoadLies fills LiTreeView
 * for the selected template node, and the example nodes it builds are later opened, renamed or
 * added to a project through their LiTreeNodeData tag. StartBackgroundTask runs a minute-by-minute
 * loop on a BackgroundWorker that refreshes template records, toggles the update hint, imports tag
 * and fbfx data once, and reports outdated template files. Work done off the UI thread reaches
 * controls only through this.Invoke.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Entities.Mbs;
using WELMEREL.Contract.Entities.TemplateUserLies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NY.Cell.Cells.RichText;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Converters;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.Events;
using FENSATRA.App.v2.Utils;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Entities.TemplateUserLies;
using WELMEREL.AppContract.Events.MainManager;
using System.ComponentModel.Design;
using ICSharpCode.SharpZipLib.Zip;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using NY.Common.Models;
using WELMEREL.Contract.Commands.Fbfxs;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.Tags;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Commands.Tags.Queries;
using System.Diagnostics;

namespace FENSATRA.App.v2.Forms
{
    public partial class MbForm
    {
        /// <summary>
        /// Opens the content of an info-tree node and records it as the last visited node; node.Tag
        /// is expected to be a TreeNodeData, because nodeData.Info is read without a null check.
        /// Folders open the user home page, every other info type opens its template sheet in a
        /// cell view, and in both cases a ShowInfoEvent is published afterwards.
        /// </summary>
        private void ShowRelationNodeContent(TreeNode node)
        {
            _lastVisitNode = node;
            var nodeData = node.Tag as TreeNodeData;
            var info = nodeData.Info;
            var infoType = info.InfoType;
            // The show and hide callbacks below run later, when the page is actually shown or
            // hidden, so the opened-node marker and the underline style follow the page's real
            // visibility rather than the click.
            if (info.InfoType == InfoType.Folder)
            {
                //显示文件夹首页
                _commandSender.Send(new ShowUserHomePageCommand
                {
                    AfterShowPageAction = () =>
                    {
                        _openedInfoNode = node;
                        SetRelationInfoTreeViewFontStyle(FontStyle.Underline);
                    },
                    BeforeHidePageAction = () =>
                    {
                        _openedInfoNode = null;
                        SetRelationInfoTreeViewFontStyle(FontStyle.Regular);
                    }
                });
            }
            else
            {
                // Two separate command objects are created so the enable state sent on open and on
                // close can differ. They are captured by the callbacks below and sent only when
                // the cell actually opens or closes.
                var openSetButtonCommand = new SetButtonEnableCommand();
                var closeSetButtonCommand = new SetButtonEnableCommand();
                //显示模板首页
                _commandSender.Send(new ShowCellCommand
                {
                    AllowCompute = false,
                    CellEditWhenNoDesign = false,
                    CellContentFunc = () => nodeData.GetCellContent(),
                    AfterOpenCellAction = func =>
                    {
                        // The func argument returns the live cell control. It is kept inside
                        // _saveCurrentOpenCellAction so that later calls, such as the one made
                        // before adding to a project, can pull the current sheet content and write
                        // it back to this same nodeData.
                        _templateCellShowed = true;
                        _openedInfoNode = node;
                        SetRelationInfoTreeViewFontStyle(FontStyle.Underline);
                        _commandSender.Send(openSetButtonCommand);
                        _saveCurrentOpenCellAction = () =>
                        {
                            //由于先执行了Cell50Client.Initial(),才执行ImportSheet,所以在这,调用Cell50Client.GetContent会导出模板数据
                            var cell = func.Invoke();
                            var content = cell.GetContent();
                            nodeData.SaveCellContent(content);
                        };
                    },
                    BeforeCloseCellAction = func =>
                    {
                        // Clearing _saveCurrentOpenCellAction first means no stale save delegate
                        // can write into this node after its cell is gone. The content is written
                        // back only in design mode; outside design mode edits are not allowed
                        // anyway, as GetEditCommand shows.
                        _templateCellShowed = false;
                        _openedInfoNode = null;
                        _saveCurrentOpenCellAction = null;
                        SetRelationInfoTreeViewFontStyle(FontStyle.Regular);
                        _commandSender.Send(closeSetButtonCommand);
                        if (_isDesign)
                        {
                            var cell = func.Invoke();
                            var content = cell.GetContent();
                            nodeData.SaveCellContent(content);
                        }
                    },
                    GetEditCommand = cell =>
                    {
                        // Outside design mode an EditCommand with AllowChange = false is returned,
                        // so the cell stays read-only and NextAction offers to copy the template
                        // into a project instead. In design mode null is returned and editing is
                        // not intercepted here.
                        if (_isDesign ==
                            false)
                        {
                            var res = new ShowCellCommand.EditCommand
                            {
                                AllowChange = false,
                                NextAction = () =>
                                {
                                    var dialogResult =
                                        MessageDialog.ShowMessageAndGetResultCode(this, "当前编辑的是模板，请新建至工程才编辑！",
                                            new MessageDialog.ButtonItem() { Code = "1", Text = "新建至工程" },
                                            new MessageDialog.ButtonItem() { Code = "2", Text = "取消", Key = Keys.Escape });
                                    // Code "1" is the first button; "2", also bound to Escape,
                                    // falls through and does nothing. The template node is looked
                                    // up again by InfoUri, and if GetNodeByUri finds nothing the
                                    // add is skipped silently.
                                    if (dialogResult == "1")
                                    {
                                        if (_isDesign)
                                            _saveCurrentOpenCellAction?.Invoke();
                                        var mbNode = GetNodeByUri(info.InfoUri);
                                        if (mbNode != null)
                                            AddNodeToProject(mbNode, true);
                                    }
                                }
                            };
                            return res;
                        }

                        return null;
                    },
                });
            }

            // Published for folders and templates alike, after the show command has been sent,
            // with the local time of the visit.
            _eventPublisher.Publish(new ShowInfoEvent()
            {
                InfoId = info.Id,
                InfoName = info.Name,
                DateTime = DateTime.Now
            });
        }

        /// <summary>
        /// Builds the fixed first entry of the example tree. It has no Tag, which is how
        /// ShowLiNodeContent recognises it and shows an empty home page instead of a cell.
        /// </summary>
        private TreeNode MappingUserLiWebLiesNode()
        {
            var treeNode = new TreeNode();
            treeNode.Text = "在线示例下载";
            treeNode.Name = $"userli:webli";
            treeNode.ImageKey = "cloud2";
            treeNode.SelectedImageKey = "cloud2";
            return treeNode;
        }

        /// <summary>
        /// Wraps one example in a tree node whose key is built from the example id, for example id
        /// 42 gives the name "userli:42". The LiTreeNodeData is kept in Tag so later handlers can
        /// read and save the example.
        /// </summary>
        private TreeNode MappingUserLiNode(LiTreeNodeData data)
        {
            var treeNode = new TreeNode();
            treeNode.Text = data.Li.Name;
            treeNode.Name = $"userli:{data.Li.Id}";
            treeNode.Tag = data;
            treeNode.ImageKey = "li";
            treeNode.SelectedImageKey = "li";
            return treeNode;
        }

        /// <summary>
        /// Rebuilds LiTreeView for the given info node. The tree is cleared and made visible first,
        /// so every early return below leaves it empty rather than showing the previous node's
        /// examples.
        /// </summary>
        private void LoadLies(TreeNode node)
        {
            this.Invoke(() =>
            {
                LiTreeView.Visible = true;
                LiTreeView.Nodes.Clear();
            });

            //加载模板示例
            var nodeData = node.Tag as TreeNodeData;
            if (nodeData == null)
                return;

            var info = nodeData.Info;
            // Only info types listed in MbInfoTypes.UnStatTable have examples; the same filter is
            // used by OpenCurrentNodeRelationManagerForm.
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                return;
            }

            // An info node that already has child nodes gets no example list at all, not even the
            // download entry.
            if (node.Nodes.Count > 0)
                return;

            // The query runs on the calling thread, outside this.Invoke, and only the control
            // updates are marshalled to the UI thread. ReturnList may be null, which the check
            // below treats the same as an empty list.
            var lies = _commandSender.SendAndGetResult<List<LiV2>, QueryLiesByMbUriCommand>(
                new QueryLiesByMbUriCommand() { MbUri = info.InfoUri },
                    m => m.ReturnList);

            //先添加个在线示例。用于在线示例下载
            this.Invoke(() =>
            {
                // The download entry is always added before the examples, so it stays the first
                // node whenever the template type qualifies.
                MappingUserLiWebLiesNode()
                    .AddTo(LiTreeView);
            });
            if (lies?.Count > 0)
            {
                foreach (var userLi in lies)
                {
                    // Each example node is added in its own Invoke call, so the list grows one
                    // node per UI round trip. Each node gets a new LiTreeNodeData bound to
                    // _commandSender.
                    this.Invoke(() =>
                    {
                        MappingUserLiNode(new LiTreeNodeData(_commandSender, userLi))
                            .AddTo(LiTreeView);
                    });
                }
            }
        }

        /// <summary>
        /// 在用户示例弹出属性编辑框
        /// </summary>
        private void ShowCurrentUserLiNodePropertyEdit()
        {
            // Works on LiTreeView's current node. Nodes without a LiTreeNodeData tag, such as the
            // download entry, are ignored, and so are data objects whose Li is null.
            var node = LiTreeView.CurrentNode;

            var nodeData = node.Tag as LiTreeNodeData;
            if (nodeData == null)
                return;
            var data = nodeData.Li;
            if (data == null)
                return;

            string name;
            // The dialog starts with the current name. Its validator rejects an empty name with a
            // message box and keeps the dialog open by returning false.
            using (var dialog = new EditTextDialog("示例名称", "名称",
                       data.Name, content =>
                       {
                           if (string.IsNullOrEmpty(content))
                           {
                               MessageBox.Show(this, "请输入示例名称");
                               return false;
                           }
                           return true;
                       }))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                // Cancelling the dialog leaves both the stored name and the node text unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                name = dialog.Content;
            }

            // The rename command is sent before the node text changes, so the tree shows the new
            // name only once the command has been dispatched without throwing.
            _commandSender.Send(new UpdateLiNameCommand()
            {
                Id = data.Id,
                Name = name
            });
            node.Text = name;
        }

        /// <summary>
        /// 将当前示例新建至工程（快增加）
        /// </summary>
        private void AddCurrentUserLiNodeToProject()
        {
            // In design mode any open sheet is saved first, so the copy added to the project
            // includes unsaved edits. When no cell is open, _saveCurrentOpenCellAction is null and
            // nothing is saved.
            if (_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }

            AddLiNodeToProject(LiTreeView.CurrentNode, true);
        }

        /// <summary>
        /// Marshals to the UI thread only when the style actually changes, so repeated calls with
        /// the same style cost nothing.
        /// </summary>
        private void SetLiTreeViewFontStyle(FontStyle fontStyle)
        {
            if (LiTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(() =>
                {
                    LiTreeView.CurrentNodeFontStyle = fontStyle;
                });
            }
        }

        private void SetLiTreeViewCurrent(bool status)
        {
        }

        /// <summary>
        /// Opens whatever LiTreeView node was chosen and records it as the last visited node. A
        /// null Tag means the download entry, a LiTreeNodeData tag means a stored example, and any
        /// other tag leaves the view unchanged.
        /// </summary>
        private void ShowLiNodeContent(TreeNode node)
        {
            _lastVisitNode = node;

            if (node.Tag == null)
            {
                // The download entry gets a home page with no-op show and hide callbacks, so it
                // changes neither the opened-node marker nor any font style, and a ShowEmptyEvent
                // is published in place of a content event.
                _commandSender.Send(new ShowUserHomePageCommand
                {
                    AfterShowPageAction = () =>
                    {
                    },
                    BeforeHidePageAction = () =>
                    {
                    }
                });

                _eventPublisher.Publish(new ShowEmptyEvent()
                {
                });
            }
            else if (node.Tag is LiTreeNodeData)
            {
                //打开并显示示例
                var data = (node.Tag as LiTreeNodeData)?.Li;
                // Unlike the info-tree path, these commands carry the quick-add state: opening an
                // example turns the quick-add button on and binds it to
                // AddCurrentUserLiNodeToProject, and closing turns it off and drops the action.
                var openSetButtonCommand = new SetButtonEnableCommand();
                var closeSetButtonCommand = new SetButtonEnableCommand();
                openSetButtonCommand.QuicklyAddButtonStatus = true;
                openSetButtonCommand.QuicklyAddAction = () =>
                {
                    AddCurrentUserLiNodeToProject();
                };

                closeSetButtonCommand.QuicklyAddButtonStatus = false;
                closeSetButtonCommand.QuicklyAddAction = null;
                _commandSender.Send(new ShowCellCommand()
                {
                    AllowCompute = true,
                    //只有在Compose下才显示编辑功能. 
                    //但当前窗体下的“可编辑状态”不一定非得是编辑状态.
                    //当前状态仅用来确指示“当前界面是否显示编辑化的UI”
                    CellEditWhenNoDesign = false,

                    CellContentFunc = () =>
                    {
                        // node.Tag is read again each time the delegate runs instead of being
                        // captured once, so these callbacks always use whatever LiTreeNodeData the
                        // node holds at that moment.
                        return (node.Tag as LiTreeNodeData).GetCellContent();
                    },
                    AfterOpenCellAction = func =>
                    {
                        _templateCellShowed = true;
                        _openedInfoNode = node;
                        SetRelationInfoTreeViewFontStyle(FontStyle.Underline);
                        _commandSender.Send(openSetButtonCommand);
                        // Same save mechanism as for templates, but the content goes back into the
                        // example's own data, not into the template.
                        _saveCurrentOpenCellAction = () =>
                        {
                            //由于先执行了Cell50Client.Initial(),才执行ImportSheet,所以在这,调用Cell50Client.GetContent会导出模板数据
                            var cell = func.Invoke();
                            var content = cell.GetContent();
                            (node.Tag as LiTreeNodeData).SaveCellContent(content);
                        };
                    },
                    BeforeCloseCellAction = func =>
                    {
                        _templateCellShowed = false;
                        _openedInfoNode = null;
                        _saveCurrentOpenCellAction = null;
                        SetRelationInfoTreeViewFontStyle(FontStyle.Regular);
                        _commandSender.Send(closeSetButtonCommand);
                        if (_isDesign)
                        {
                            var cell = func.Invoke();
                            var content = cell.GetContent();
                            (node.Tag as LiTreeNodeData).SaveCellContent(content);
                        }
                    },
                    GetEditCommand = cell =>
                    {
                        // The read-only rule mirrors the template view: outside design mode edits
                        // are refused and the offer to copy into a project appears. The template
                        // to copy is found through the example's MbUri, not through the example
                        // itself.
                        if (_isDesign ==
                             false)
                        {
                            var res = new ShowCellCommand.EditCommand()
                            {
                                AllowChange = false,
                                NextAction = () =>
                                {
                                    var dialogResult =
                                        MessageDialog.ShowMessageAndGetResultCode(this, "当前编辑的是模板，请新建至工程才编辑！",
                                            new MessageDialog.ButtonItem() { Code = "1", Text = "新建至工程" },
                                            new MessageDialog.ButtonItem() { Code = "2", Text = "取消", Key = Keys.Escape });
                                    if (dialogResult == "1")
                                    {
                                        if (_isDesign)
                                            _saveCurrentOpenCellAction?.Invoke();
                                        var mbNode = GetNodeByUri(data.MbUri);
                                        if (mbNode != null)
                                            AddNodeToProject(mbNode, true);
                                    }
                                }
                            };
                            return res;
                        }

                        return null;
                    },
                });

                // The example id and name come from data, which was read from the tag when this
                // method started.
                _eventPublisher.Publish(new ShowUserLiEvent()
                {
                    LiId = data.Id,
                    LiName = data.Name,
                    DateTime = DateTime.Now
                });
            }
        }

        /// <summary>
        /// 使用后台任务检查是否有更新
        /// </summary>
        private void StartBackgroundTask()
        {
            // The three flags are captured by the worker's closure and persist across loop passes.
            // Each one is set only after its step runs without an exception, so a step that throws
            // is retried on the next pass, while a step that succeeds is never repeated during
            // this run.
            var bw = new BackgroundWorker();
            var hadClearMbFile = false;
            var hadUpdateTag = false;
            var hadUpdateFbfx = false;

            bw.DoWork += (s, e) =>
            {
                // Joining the current thread with a timeout never succeeds, so this simply blocks
                // for 10 seconds before the first pass; the same pattern waits 60 seconds between
                // passes at the end of the loop.
                Thread.CurrentThread.Join(10 * 1000);
                // The loop has no exit condition, so the worker keeps running for as long as the
                // process lives. Each step has its own try/catch, so one failing step is logged
                // and does not stop the steps after it.
                while (true)
                {
                    try
                    {
                        UpdateMbRecords();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }

                    try
                    {
                        // Runs on every pass, so the refresh hint can appear and later disappear
                        // again as the update state changes.
                        if (CheckHasUpdate())
                        {
                            SetUpdateTipsState(true);
                        }
                        else
                        {
                            SetUpdateTipsState(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }

                    if (hadUpdateTag == false)
                    {
                        try
                        {
                            // The local tag data version is sent to the update check. If no update
                            // is reported, hadUpdateTag still becomes true, so the check is made
                            // only once per run unless an exception occurs.
                            var tagVersion = _commandSender.SendAndGetResult<int, WELMEREL.Contract.Commands.Tags.Queries.GetDataVersionCommand>(
                                new WELMEREL.Contract.Commands.Tags.Queries.GetDataVersionCommand(), m => m.ReturnValue);
                            _log.Debug($"{nameof(StartBackgroundTask)}, tagDataVersion:{tagVersion}");
                            var checkTagUpdate = _commandSender.SendAndGetResult<bool, CheckTagUpdateCommand>(
                                new CheckTagUpdateCommand() { TagVersion = tagVersion }, m => m.ReturnResult);
                            _log.Debug($"{nameof(StartBackgroundTask)}, checkTagUpdate:{checkTagUpdate}");
                            if (checkTagUpdate)
                            {
                                var res = _commandSender.SendAndGetResult<GetTagDataCommand.Result, GetTagDataCommand>(
                                    new GetTagDataCommand() { TagVersion = tagVersion }, m => m.ReturnResult);

                                var aliases = new List<Alias>();
                                var tagInfos = new List<TagInfo>();
                                var tagValues = new List<TagValue>();
                                // Null lists in the server result are treated as empty, so the
                                // import below still runs with empty lists and the new version
                                // number.
                                if (res.Aliases != null)
                                {
                                    foreach (var aliasItem in res.Aliases)
                                    {
                                        aliases.Add(new Alias()
                                        {
                                            TagId = aliasItem.TagId,
                                            Name = aliasItem.Name,
                                            ProvinceId = aliasItem.ProvinceId
                                        });
                                    }
                                }
                                if (res.Tags != null)
                                {
                                    // An unmapped type value throws. Like a bad category, this
                                    // aborts the entire import, not just the one tag. The server's
                                    // kinds are value kinds: a value is linked through the cell's
                                    // note (Link), an undecided one is an empty node (None).
                                    var tagTypeConverter = new XFunc<TagType, GetTagDataCommand.ZlDataTagType>(m =>
                                    {
                                        switch (m)
                                        {
                                            case GetTagDataCommand.ZlDataTagType.UNDECIDED:
                                                return TagType.None;
                                            case GetTagDataCommand.ZlDataTagType.INT:
                                                return TagType.Link;
                                            case GetTagDataCommand.ZlDataTagType.TXT:
                                                return TagType.Link;
                                            case GetTagDataCommand.ZlDataTagType.XML:
                                                return TagType.Link;
                                            case GetTagDataCommand.ZlDataTagType.LIST:
                                                return TagType.Link;
                                            case GetTagDataCommand.ZlDataTagType.NUMBER:
                                                return TagType.Link;
                                            default:
                                                throw new ArgumentOutOfRangeException(nameof(TagType));
                                        }
                                    });

                                    // The category comes from the first letter of the tag id,
                                    // ignoring case: "a12" gives A and "E3" gives E. Ids starting
                                    // with any other letter, "c5" for instance, throw and abort
                                    // the whole tag import.
                                    var tagCategoryConverter = new XFunc<TagCategory, string>(m =>
                                    {
                                        if (m.StartsWith("a", StringComparison.OrdinalIgnoreCase))
                                            return TagCategory.A;
                                        if (m.StartsWith("b", StringComparison.OrdinalIgnoreCase))
                                            return TagCategory.B;
                                        if (m.StartsWith("d", StringComparison.OrdinalIgnoreCase))
                                            return TagCategory.D;
                                        if (m.StartsWith("e", StringComparison.OrdinalIgnoreCase))
                                            return TagCategory.E;
                                        throw new ArgumentOutOfRangeException("tagId");
                                    });

                                    foreach (var tagItem in res.Tags)
                                    {
                                        tagInfos.Add(new TagInfo()
                                        {
                                            Id = tagItem.Id,
                                            ParentId = tagItem.ParentId,
                                            Data = tagItem.Data,
                                            Name = tagItem.Name,
                                            Type = tagTypeConverter(tagItem.Type),
                                            Category = tagCategoryConverter(tagItem.Id),
                                        });
                                        // Every tag gets exactly one TagValue holding its
                                        // DefaultContent, so the tagInfos and tagValues lists
                                        // always have the same length.
                                        tagValues.Add(new TagValue()
                                        {
                                            TagId = tagItem.Id,
                                            Content = tagItem.DefaultContent,
                                        });
                                    }
                                }

                                // Aliases, tag infos and tag values go to the import together in
                                // one command, tagged with the server version.
                                _commandSender.Send(new WELMEREL.Contract.Commands.Tags.ImportDataCommand()
                                {
                                    DataVersion = res.Version,
                                    Aliases = aliases,
                                    TagInfos = tagInfos,
                                    TagValues = tagValues
                                });
                            }

                            hadUpdateTag = true;
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                        }
                    }

                    if (hadUpdateFbfx == false)
                    {
                        try
                        {
                            var fbfxVersion = _commandSender.SendAndGetResult<int, WELMEREL.Contract.Commands.Fbfxs.Queries.GetDataVersionCommand>(
                                new WELMEREL.Contract.Commands.Fbfxs.Queries.GetDataVersionCommand(), m => m.ReturnValue);
                            _log.Debug($"{nameof(StartBackgroundTask)}, fbfxDataVersion:{fbfxVersion}");
                            // Same check-fetch-import pattern as for tags, keyed on the local fbfx
                            // data version.
                            var checkFbfxUpdate = _commandSender.SendAndGetResult<bool, CheckFbfxUpdateCommand>(
                                new CheckFbfxUpdateCommand() { FbfxVersion = fbfxVersion }, m => m.ReturnResult);
                            _log.Debug($"{nameof(StartBackgroundTask)}, checkFbfxUpdate:{checkFbfxUpdate}");
                            if (checkFbfxUpdate)
                            {
                                var res = _commandSender.SendAndGetResult<GetFbfxDataCommand.Result, GetFbfxDataCommand>(
                                    new GetFbfxDataCommand() { FbfxVersion = fbfxVersion }, m => m.ReturnResult);

                                var fbfxs = new List<FbfxInfo>();
                                if (res.Fbfxs != null)
                                {
                                    foreach (var fbfxInfo in res.Fbfxs)
                                    {
                                        fbfxs.Add(new FbfxInfo()
                                        {
                                            Id = fbfxInfo.Id,
                                            ParentId = fbfxInfo.ParentId,
                                            FenBuName = fbfxInfo.FenBuName,
                                            Name = fbfxInfo.Name,
                                            Number = fbfxInfo.Number,
                                            ProvinceId = fbfxInfo.ProvinceId ?? 0,
                                            SortNo = fbfxInfo.SortNo
                                        });
                                    }
                                }

                                _commandSender.Send(new WELMEREL.Contract.Commands.Fbfxs.ImportDataCommand()
                                {
                                    DataVersion = res.Version,
                                    FbfxInfos = fbfxs
                                });
                            }

                            hadUpdateFbfx = true;
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                        }
                    }

                    if (hadClearMbFile == false)
                    {
                        try
                        {
                            //删除旧版本的模板文件
                            var fileMbRecords = new List<XTuple<string, int>>();
                            // Files whose names do not parse, or whose code has no matching entry
                            // in _mbRecords, are reported as temp files straight away. Only
                            // recognised files go on to the per-record version comparison below.
                            foreach (var mbFilePath in Directory.GetFiles(Configs.MbFolder))
                            {
                                if (ParseMbFileNameInfo(mbFilePath, out var mbCode, out var mbVersion)
                                    && _mbRecords.XAny(m => mbCode.Equals(m.Code)))
                                {
                                    fileMbRecords.Add(new XTuple<string, int>(mbCode, mbVersion));
                                }
                                else
                                {
                                    //将文件记录到temp
                                    _commandSender.Send(new RecordTempFileOrFolderCommand()
                                    {
                                        Type = RecordTempFileOrFolderCommand.InfoType.File,
                                        Path = mbFilePath
                                    });
                                }
                            }

                            foreach (var mbRecord in _mbRecords)
                            {
                                var fileVersions =
                                    fileMbRecords
                                        .FindAll(m => m.Item1.Equals(mbRecord.Code))
                                        .Mapping(m => m.Item2);
                                // A code with zero or one file on disk has nothing to clear.
                                if (fileVersions == null || fileVersions.Count <= 1)
                                    continue;
                                List<int> deleteVersions;
                                // If the recorded version is on disk, every other version is
                                // reported. Otherwise the newest file is kept and the rest are
                                // reported: with files 3, 5 and 7, record version 5 reports 3 and
                                // 7, while record version 9 sorts them to 7, 5, 3 and reports 5
                                // and 3.
                                if (fileVersions.XAny(m => m == mbRecord.Version))
                                {
                                    deleteVersions = fileVersions.FindAll(m => m != mbRecord.Version);
                                }
                                else
                                {
                                    deleteVersions = fileVersions.OrderByDesc(m => m).Skip(1);
                                }

                                foreach (var deleteVersion in deleteVersions)
                                {
                                    // The path is rebuilt from code and version through
                                    // GetMbFilePath, not taken from the directory scan.
                                    _commandSender.Send(new RecordTempFileOrFolderCommand()
                                    {
                                        Type = RecordTempFileOrFolderCommand.InfoType.File,
                                        Path = GetMbFilePath(mbRecord.Code, deleteVersion)
                                    });
                                }
                            }

                            hadClearMbFile = true;
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                        }
                    }

                    // The 60-second pause that sets the rhythm of every later pass.
                    Thread.CurrentThread.Join(60 * 1000);
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 设置有更新提示
        /// </summary>
        private void SetUpdateTipsState(bool isTips)
        {
            // Called from the worker thread, so the visibility change is marshalled to the UI
            // thread.
            this.Invoke(() =>
            {
                ToolOfRefresh.Visible = isTips;
            });
        }

        /// <summary>
        /// 为当前选中的信息结点打开“示例管理窗体”
        /// </summary>
        private void OpenCurrentNodeRelationManagerForm()
        {
            // Returns silently when nothing is selected, when the selected node carries no
            // TreeNodeData, or when its info type has no examples.
            if (InfoTreeView.CurrentNode == null)
                return;

            var nodeData = InfoTreeView.CurrentNode?.Tag as TreeNodeData;
            if (nodeData == null)
                return;
            var info = nodeData.Info;

            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                return;
            }

            OpenRelationManagerForm(info);
        }
    }
}
