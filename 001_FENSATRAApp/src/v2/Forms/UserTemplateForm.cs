/*
 * Manages a user-owned template tree of Info records in the upper tree view and, in the lower tab,
 * the example (Li) records attached to the selected Info. The nested DataProxy loads every Info
 * and Li once through query commands and caches cell contents by Id. On each add, update or delete
 * it sends a command and then patches its cached lists. Selecting a node sends ShowCellCommand,
 * whose open and close callbacks track the opened node, bind F2, keep a save action and write the
 * edited content back. Other parts of the app reach this data through the command and event
 * handlers near the end, most of them via LoadDataIfNot or the proxy's lazy load, while loading,
 * batch import, paste and delete run inside ProgressTaskForm with tree edits routed through
 * this.Invoke.
 */
using AxCELL50Lib;
using FENSATRA.App.v2.Forms.UserTemplates;
using FENSATRA.App.v2.Utils;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.CenterForms.Cells;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using GetCurrentProvinceCommand = WELMEREL.AppContract.Commands.TemplateManager.GetCurrentProvinceCommand;
using MakeSureIsVipOrThrowExceptionCommand = WELMEREL.AppContract.Commands.UserSession.MakeSureIsVipOrThrowExceptionCommand;
using WELMEREL.AppContract.Commands.UserTemplates;
using WELMEREL.AppContract.Commands.UserTemplates.Models;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.UserTemplates;
using WELMEREL.Contract.Commands.UserTables.Infos;
using WELMEREL.Contract.Commands.UserTables.Lies;
using WELMEREL.Contract.Commands.UserTables.Queries;
using WELMEREL.Contract.Entities.UserTables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace FENSATRA.App.v2.Forms
{
    public partial class UserTemplateForm : Form, ICommandHandler<AppendUserLiCommand>, ICommandHandler<GetUserTableInfosCommand>, ICommandHandler<GetUserInfoCommand>,
        ICommandHandler<GetUserLiCommand>, ICommandHandler<GetUserLiesByInfoCommand>, ICommandHandler<GetInfosCommand>, ICommandHandler<GetUserInfoCellContentCommand>,
        ICommandHandler<GetPathDataForInfoCommand>, ICommandHandler<GetPathDataForLiCommand>, ICommandHandler<FindInfoByPathCommand>, ICommandHandler<ShowNodeCommand>,
        IEventHandler<RightTabChangeEvent>, IEventHandler<DesignStatusChangeEvent>, IEventHandler<InfosChangeEvent>
    {
        //服务
        private ICommandSender _commandSender;
        /// <summary>
        /// Publishes ShowEmptyEvent, ShowLiEvent, ShowInfoEvent and LoadUserTemplateEvent; it is
        /// also handed to DataProxy and to EditNodeDialog.
        /// </summary>
        private IEventPublisher _eventPublisher;
        /// <summary>
        /// Kept so the edit dialog and the proxy get the same factory this form used to create its
        /// own log.
        /// </summary>
        private ILogFactory _logFactory;
        /// <summary>
        /// Passed to each ProgressTaskForm.Start call made by this form.
        /// </summary>
        private ILog _log;

        /// <summary>
        /// 临时保留信息的类
        /// </summary>
        private DataProxy _dataProxy;
        /// <summary>
        /// Becomes true only in LoadData's completion callback and is reset by InfosChangeEvent;
        /// LoadDataIfNot reads it to choose between running its callback at once and reloading
        /// everything.
        /// </summary>
        private bool _hadLoadTemplate;
        /// <summary>
        /// Tracks whether the designer home page is the visible right tab, as reported by
        /// RightTabChangeEvent; InfosChangeEvent reloads immediately only while it is true,
        /// otherwise the reload waits until that tab is shown again.
        /// </summary>
        private bool _formIsShow;


        /// <summary>
        /// 已打开的Info节点信息
        /// </summary>
        private TreeNode _openedInfoNode;
        /// <summary>
        /// 已打开的Li节点信息
        /// </summary>
        private TreeNode _openedLiNode;
        /// <summary>
        /// Set by AfterOpenCellAction and cleared by BeforeCloseCellAction for both Info and Li
        /// cells. Callers invoke it before copying, cutting, exporting or adding to a project, so
        /// the stored bytes match what is being edited; it is null while no cell is open.
        /// </summary>
        private XAction _saveCurrentOpenCellAction;


        /// <summary>
        /// Only stores services and adjusts layout; no records are fetched until the proxy is first
        /// read or LoadData runs.
        /// </summary>
        public UserTemplateForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<UserTemplateForm>();

            InitializeComponent();

            // The lower panel gets 15 percent of the primary screen's working height, rounded
            // down. For a working height of 1040 that is 156 pixels; with SplitContainer1's
            // designed height of 403 and its 10-pixel splitter, the next line puts the splitter at
            // 403 - 10 - 156 = 237. Because the designer fixes Panel2, that bottom height is kept
            // when the form is resized.
            var bottom = Convert.ToInt32(Math.Floor(Screen.PrimaryScreen.WorkingArea.Height * 0.15));
            SplitContainer1.SplitterDistance = SplitContainer1.Height - SplitContainer1.SplitterWidth - bottom;

            // Toolbar painting is taken over by the shared ControlEventHanlders.ToolStrip_Paint
            // handler.
            Tool.Paint += FENSATRA.App.v2.Utils.ControlEventHanlders.ToolStrip_Paint;

            // Both trees were laid out with fixed bounds by the designer, so they are made to fill
            // their containers here.
            InfoTreeView.Dock = DockStyle.Fill;
            LiTreeView.Dock = DockStyle.Fill;

            // The proxy shares the form's services and starts empty; LoadData calls its Clear
            // before every reload.
            _dataProxy = new DataProxy(commandSender, eventPublisher, logFactory);
        }

        #region LiTree Method
        /// <summary>
        /// Builds an example node whose Name is the Li Id and whose Tag is the Li itself;
        /// ShowLiNodeContent, the rename dialog and the Li menu handlers cast Tag back to Li.
        /// </summary>
        private TreeNode MappingLiNode(Li info)
        {
            TreeNode node = new TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;

            node.ImageKey = "li";
            node.SelectedImageKey = "li";

            return node;
        }

        /// <summary>
        /// Builds a folder-style node for the example tree with no Tag and an empty Name;
        /// ShowLiNodeContent treats a null Tag as a request for the user home page.
        /// </summary>
        private TreeNode MappingLiFolderNode(string name)
        {
            TreeNode node = new TreeNode();
            node.Text = name;
            node.Name = "";

            node.ImageKey = "folder";
            node.SelectedImageKey = "folder";

            return node;
        }

        /// <summary>
        /// Compares before assigning, so no Invoke happens when the style is already set; the
        /// underline marks the node whose cell or page is open.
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

        /// <summary>
        /// Opens the cell of the example in the node's Tag, or the user home page when Tag is null,
        /// and publishes a matching event in either case.
        /// </summary>
        private void ShowLiNodeContent(TreeNode node)
        {
            if (node.Tag == null)
            {
                // The home page callbacks only toggle the underline; no save action or F2 binding
                // is set because there is no cell to save.
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () => SetLiTreeViewFontStyle(FontStyle.Underline),
                    BeforeHidePageAction = () => SetLiTreeViewFontStyle(FontStyle.Regular)
                });
                _eventPublisher.Publish(new ShowEmptyEvent());

                return;
            }

            Li li = (Li)node.Tag;
            // Two commands are prepared up front: the open one enables the quick-add button bound
            // to this example, the close one disables it and clears its action, so the button is
            // turned off again when the cell closes.
            var openSetButtonCommand = new SetButtonEnableCommand();
            var closeSetButtonCommand = new SetButtonEnableCommand();
            openSetButtonCommand.QuicklyAddButtonStatus = true;
            openSetButtonCommand.QuicklyAddAction = () => AddToProject(li);
            closeSetButtonCommand.QuicklyAddButtonStatus = false;
            closeSetButtonCommand.QuicklyAddAction = null;

            // Computation is off and editing is allowed outside design mode; content is read
            // lazily through the proxy cache, so an example fetched earlier is not queried again.
            _commandSender.Send(new ShowCellCommand
            {
                AllowCompute = false,
                CellEditWhenNoDesign = true,
                CellContentFunc = () => _dataProxy.GetLiCellContent(li.Id),
                AfterOpenCellAction = func =>
                {
                    // Recording the node lets LiTreeView_Enter skip reopening the cell that is
                    // already showing.
                    _openedLiNode = node;
                    SetLiTreeViewFontStyle(FontStyle.Underline);
                    _commandSender.Send(openSetButtonCommand);
                    // Captures the cell accessor so later callers can save the current edits
                    // without closing the cell.
                    _saveCurrentOpenCellAction = () =>
                     {
                         var cell = func.Invoke();
                         var bytes = cell.GetContent();
                         _dataProxy.SaveLiCellContent(li.Id, bytes);
                     };
                    // F2 opens the rename dialog for the example while its cell is open; the
                    // binding is removed again in the close callback.
                    _commandSender.Send(new RegisterKeysActionCommand { Keys = Keys.F2, Action = () => ShowCurrentLiPropertyEdit() });
                },
                BeforeCloseCellAction = func =>
                {
                    // The opened-node state, quick-add button and F2 binding are reset first; the
                    // content is then read from the closing cell and saved through the proxy,
                    // which updates both the store and the cache.
                    _openedLiNode = null;
                    _saveCurrentOpenCellAction = null;
                    SetLiTreeViewFontStyle(FontStyle.Regular);
                    _commandSender.Send(closeSetButtonCommand);
                    _commandSender.Send(new UnregisterKeysActionCommand { Keys = Keys.F2 });

                    var cell = func.Invoke();
                    var bytes = cell.GetContent();
                    _dataProxy.SaveLiCellContent(li.Id, bytes);
                }
            });

            _eventPublisher.Publish(new ShowLiEvent { LiId = li.Id, LiName = li.Name, DateTime = DateTime.Now });
        }

        /// <summary>
        /// 绑定并加载某个信息点下的示例表
        /// </summary>
        /// <param name="infoId"></param>
        private void LoadInfoLi(string infoId)
        {
            // The list is emptied first, so examples of the previously selected Info do not remain
            // when the new Info has none.
            this.Invoke(() => { LiTreeView.Nodes.Clear(); });

            // Examples come from the proxy's cached list filtered by InfoId and ordered by SortNo;
            // a null or empty result leaves the tree empty.
            var lies = _dataProxy.GetLies(infoId)?.OrderBy(m => m.SortNo, true);

            if (lies?.Count > 0)
            {
                foreach (var userLi in lies)
                {
                    // Each node is added in its own Invoke call.
                    this.Invoke(() => { MappingLiNode(userLi).AddTo(LiTreeView); });
                }
            }
        }

        /// <summary>
        /// 显示当前节点的属性，用于
        /// </summary>
        private void ShowCurrentLiPropertyEdit()
        {
            // Works on the example tree's current node; its Tag must be a Li.
            var node = LiTreeView.CurrentNode;
            var li = (Li)node.Tag;

            string name;
            // The validator rejects an empty name and any name that matches, case-insensitively,
            // another example of the same Info; the example's own Id is excluded, so renaming
            // "Sample" to "sample" is accepted. On rejection it shows a message and returns false.
            using (EditTextDialog dialog = new EditTextDialog("示例名称", "名称", li.Name, content =>
            {
                if (string.IsNullOrEmpty(content))
                {
                    MessageBox.Show(this, "请输入示例名称");
                    return false;
                }
                else
                {
                    var lies = _dataProxy.GetLies(li.InfoId);
                    if (lies?.Count > 0)
                    {
                        if (lies.Exists(m => m.Id != li.Id && m.Name.Equals(content, StringComparison.OrdinalIgnoreCase)))
                        {
                            MessageBox.Show(this, "该名称已存在");
                            return false;
                        }
                    }
                    return true;
                }
            }))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                // A cancelled dialog leaves both the store and the tree untouched.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                name = dialog.Content;
            }

            // The proxy passes the name through NodeNameClear and skips the update when it equals
            // the current name; the node text is set to the dialog text as entered.
            _dataProxy.UpdateLiName(li.Id, name);
            node.Text = name;
        }

        #endregion

        #region InfoTree Method

        /// <summary>
        /// Assigns the style directly, without this.Invoke, and only when it differs.
        /// </summary>
        private void SetInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            if (InfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                InfoTreeView.CurrentNodeFontStyle = fontStyle;
            }
        }

        /// <summary>
        /// 将信息点对象转换成树节点
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private TreeNode MappingInfoNode(Info info)
        {
            // Node Name is set to the Info Id: AppendTableNode and Paste pass node.Name as the
            // parent Id, and the ShowNodeCommand handler finds nodes with Nodes.Find on this key.
            TreeNode node = new TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;

            SetInfoNodeImage(node);

            return node;
        }

        /// <summary>
        /// Roots, those with an empty ParentId, use the "home" image; every other node uses its
        /// InfoType member name as the image key, so renaming an InfoType member changes which
        /// image is looked up. ImageList keys match case-insensitively, so Folder finds the
        /// "folder" image.
        /// </summary>
        private void SetInfoNodeImage(TreeNode node)
        {
            Info info = (Info)node.Tag;
            if (string.IsNullOrEmpty(info.ParentId))
            {
                node.ImageKey = "home";
                node.SelectedImageKey = "home";
            }
            else
            {
                var key = info.InfoType.ToString();
                node.ImageKey = key;
                node.SelectedImageKey = key;
            }
        }

        /// <summary>
        /// 添加文件夹
        /// </summary>
        /// <param name="node"></param>
        private TreeNode AppendFolderNode(TreeNode node, string folderName)
        {
            // The new child's SortNo is one more than the last child's: with children numbered 1,
            // 2 and 5 it gets 6, and with no children it gets 1. The last child in tree order is
            // used, not the largest value.
            var sortNo = ((node.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0) + 1;

            var name = folderName;
            // A name clash with siblings is resolved by CommonUtils.GetUniqueName; with no
            // children the requested name is used unchanged.
            if (node.Nodes.Count > 0)
            {
                var names = node.Nodes.Mapping(m => ((Info)((TreeNode)m).Tag).Name);
                name = CommonUtils.GetUniqueName(name, names);
            }

            // The record is written through the proxy before any node exists, so a failure there
            // leaves the tree unchanged. The parent Id comes from the Tag here, while
            // AppendTableNode reads node.Name; both hold the same Id.
            var newInfo = _dataProxy.AddInfo(((Info)node.Tag).Id, name, InfoType.Folder, null, sortNo, null);
            // The node is built and attached inside Invoke and returned, so callers such as
            // ImportFolderItems can recurse into it.
            return this.Invoke<TreeNode>(() =>
                                         {
                                             var newNode = MappingInfoNode(newInfo);
                                             node.Nodes.Add(newNode);
                                             node.Expand();
                                             return newNode;
                                         });
        }

        private void AddFolder(TreeNode node)
        {
            string folderName;
            // Cancelling the dialog adds nothing.
            using (EditTextDialog dialog = new EditTextDialog("新建文件夹", "文件夹名称", "请输入文件夹名称"))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // An empty entry falls back to a fixed default folder name, which AppendFolderNode
                // may still make unique.
                folderName = dialog.Content.IfNullOrEmptyThenBecome("新建文件夹");
            }
            AppendFolderNode(node, folderName);
        }

        /// <summary>
        /// 添加表格
        /// </summary>
        private TreeNode AppendTableNode(TreeNode node, string tableName, byte[] tableContent)
        {
            var sortNo = ((node.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0) + 1;

            var name = tableName;
            if (node.Nodes.Count > 0)
            {
                var names = node.Nodes.Mapping(m => ((Info)((TreeNode)m).Tag).Name);
                name = CommonUtils.GetUniqueName(name, names);
            }

            var newInfo = _dataProxy.AddInfo(node.Name, name, InfoType.Table, null, sortNo, tableContent);
            return this.Invoke<TreeNode>(() =>
            {
                var newNode = MappingInfoNode(newInfo);
                node.Nodes.Add(newNode);
                node.Expand();
                return newNode;
            });
        }

        private void AddTable(TreeNode node)
        {
            using (EditTextDialog dialog = new EditTextDialog("新建表格", "表格名称", "请输入表格名称"))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var name = dialog.Content.IfNullOrEmptyThenBecome("空表格文件");

                    byte[] bytes;
                    // A blank cell is created, given the default image and turned back into bytes;
                    // the using block disposes the cell once the bytes are taken.
                    using (var cell = CellUtils.CreateCell(CellUtils.GetBlankCellContent()))
                    {
                        CommonUtils.SetDefaultImage(cell);
                        bytes = CellUtils.GetContent(cell);
                    }

                    var newNode = AppendTableNode(node, name, bytes);

                    InfoTreeView.SetCurrentNode(newNode, true);
                }
            }
        }

        /// <summary>
        /// 向节点添加一个文件夹，并将文件夹下的所有表格都批量添加进去
        /// </summary>
        /// <param name="checkCancel">取消判断</param>
        /// <param name="path">Excel文件夹</param>
        /// <param name="parentNode"></param>
        /// <param name="folderAmount">文件夹数量</param>
        /// <param name="tableAmount">表格数量</param>
        /// <returns></returns>
        private bool ImportFolderItems(XFunc<bool> checkCancel, string path, TreeNode parentNode, out int folderAmount, out int tableAmount)
        {
            // Mirrors a directory into the tree: each subfolder becomes a folder node and each
            // .xls file a table node under parentNode. Counts include nested levels; for a
            // directory holding folder A, where A holds two .xls files and folder B with one .xls,
            // the result is folderAmount 2 and tableAmount 3. The out values start at 0 so the
            // early cancel return still assigns them.
            folderAmount = 0;
            tableAmount = 0;
            var directoryFolder = new DirectoryInfo(path);

            foreach (var item in directoryFolder.GetFileSystemInfos())
            {
                // Cancellation is checked before every entry, files and folders alike; nodes added
                // before a cancel stay in the tree and the store.
                if (checkCancel())
                {
                    return false;
                }

                if (item is DirectoryInfo)
                {
                    var directoryItem = (DirectoryInfo)item;
                    // The folder node uses the directory name, made unique among siblings by
                    // AppendFolderNode.
                    var node = AppendFolderNode(parentNode, directoryItem.Name);
                    this.Invoke(() => { node.EnsureVisible(); });
                    folderAmount++;

                    // A cancel inside the subfolder stops every level above it too, and the counts
                    // from a cancelled subfolder are not added.
                    if (!ImportFolderItems(checkCancel, directoryItem.FullName, node, out int folder, out int table))
                    {
                        return false;
                    }
                    folderAmount += folder;
                    tableAmount += table;
                }
                else if (item is FileInfo)
                {
                    var fileItem = (FileInfo)item;
                    // Only the .xls extension is imported, matched case-insensitively; other
                    // files, including .xlsx, are skipped without counting.
                    if (Path.GetExtension(fileItem.FullName).Equals(".xls", StringComparison.OrdinalIgnoreCase))
                    {
                        // The table is named after the file without its extension, and its content
                        // comes from CellUtils.GetExcelCellContent.
                        var newNode = AppendTableNode(parentNode, Path.GetFileNameWithoutExtension(fileItem.Name), CellUtils.GetExcelCellContent(fileItem.FullName));
                        this.Invoke(() => { newNode.EnsureVisible(); });
                        tableAmount++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Lets the user pick a folder and imports it beneath node inside a cancellable progress
        /// task, then reports the counts in a message box.
        /// </summary>
        private void AddTables(TreeNode node)
        {
            using (var folderDlg = new FolderBrowserDialog())
            {
                if (folderDlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(folderDlg.SelectedPath))
                    {
                        MessageBox.Show("未选择路径！");
                        return;
                    }

                    // The task body returns the summary string that the completion delegate
                    // receives as result and shows over the progress form.
                    ProgressTaskForm.Start("批量导入Excel", true, (progressReport, checkCancel, form) =>
                    {
                        // Progress is reported as -1 before the import and 100 after it; no
                        // intermediate percentage is produced.
                        progressReport(-1, null);
                        ImportFolderItems(checkCancel, folderDlg.SelectedPath, node, out int folderAmount, out int tableAmount);
                        progressReport(100, null);

                        // Zero folders and zero tables give the not-found message; otherwise, for
                        // example, 3 tables and 2 folders are reported in the success text.
                        return (folderAmount + tableAmount) == 0 ? "未导入数据，未找到表格！" :
                        $"导入成功！共导入{tableAmount}张表格{folderAmount}个文件夹。";
                    }, (result, form) =>
                    {
                        // All imported folders are expanded in one step after the import.
                        this.Invoke(new XAction(() => { node.ExpandAll(); }));
                        MessageBox.Show(form, result.ToString(), "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }, null, null, _log, 500);
                }
            }
        }

        /// <summary>
        /// 删除节点，包括数据空间和界面
        /// </summary>
        /// <param name="node"></param>
        private void DeleteNode(TreeNode node)
        {
            // Children are deleted first, depth-first, so every descendant's record is removed
            // through the proxy before its parent's; the proxy deletes only the single Id it is
            // given.
            foreach (TreeNode item in node.Nodes.Mapping(m => (TreeNode)m))
            {
                DeleteNode(item);
            }

            // The proxy sends DeleteInfoCommand and drops the record and its cached content; the
            // node is removed from the tree afterwards.
            _dataProxy.DeleteInfo(((Info)node.Tag).Id);

            this.Invoke(() => { node.Remove(); });
        }

        /// <summary>
        /// Opens the content for an Info node: folders show the user home page, other types open
        /// their cell, and examples are listed for cells outside the root whose Id is "2". The
        /// example tree is cleared first in every case, and ShowInfoEvent is published for folders
        /// and cells alike.
        /// </summary>
        private void ShowNodeContent(TreeNode node)
        {
            this.Invoke(() => { LiTreeView.Nodes.Clear(); });
            var isBaoYuan = CheckNodeIsBaoYan(node);

            var info = (Info)node.Tag;
            var infoType = info.InfoType;
            // Folders have no cell, so only the opened-node tracking and underline are tied to the
            // home page callbacks.
            if (info.InfoType == InfoType.Folder)
            {
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () =>
                    {
                        _openedInfoNode = node;
                        SetInfoTreeViewFontStyle(FontStyle.Underline);
                    },
                    BeforeHidePageAction = () =>
                    {
                        _openedInfoNode = null;
                        SetInfoTreeViewFontStyle(FontStyle.Regular);
                    }
                });
            }
            else
            {
                var openSetButtonCommand = new SetButtonEnableCommand();
                var closeSetButtonCommand = new SetButtonEnableCommand();

                // Only UnStatTable types get a working quick-add button; for other types both
                // commands are sent with their default property values.
                if (FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(infoType))
                {
                    openSetButtonCommand.QuicklyAddButtonStatus = true;
                    openSetButtonCommand.QuicklyAddAction = () => AddToProject(info);
                    closeSetButtonCommand.QuicklyAddButtonStatus = false;
                    closeSetButtonCommand.QuicklyAddAction = null;
                }

                // Same pattern as ShowLiNodeContent, but bound to the Info's content and to
                // ShowCurrentNodePropertyEdit on F2.
                _commandSender.Send(new ShowCellCommand
                {
                    AllowCompute = false,
                    CellEditWhenNoDesign = true,
                    CellContentFunc = () => _dataProxy.GetInfoCellContent(info.Id),
                    AfterOpenCellAction = func =>
                    {
                        _openedInfoNode = node;
                        SetInfoTreeViewFontStyle(FontStyle.Underline);
                        _commandSender.Send(openSetButtonCommand);
                        _saveCurrentOpenCellAction = () =>
                        {
                            var cell = func.Invoke();
                            var bytes = cell.GetContent();
                            _dataProxy.SaveInfoCellContent(info.Id, bytes);
                        };
                        _commandSender.Send(new RegisterKeysActionCommand { Keys = Keys.F2, Action = () => ShowCurrentNodePropertyEdit() });
                    },
                    BeforeCloseCellAction = func =>
                    {
                        // The opened-node state and the F2 binding are reset before the closing
                        // cell's content is saved back through the proxy.
                        _openedInfoNode = null;
                        _saveCurrentOpenCellAction = null;
                        SetInfoTreeViewFontStyle(FontStyle.Regular);
                        _commandSender.Send(closeSetButtonCommand);
                        _commandSender.Send(new UnregisterKeysActionCommand { Keys = Keys.F2 });

                        var cell = func.Invoke();
                        var bytes = cell.GetContent();
                        _dataProxy.SaveInfoCellContent(info.Id, bytes);
                    }
                });

                // Nodes under the root whose Id is "2" never list examples; PasteAsLi refuses them
                // with the same root check.
                if (!isBaoYuan)
                {
                    LoadInfoLi(info.Id);
                }
            }

            _eventPublisher.Publish(new ShowInfoEvent { InfoId = info.Id, InfoName = info.Name, DateTime = DateTime.Now });
        }

        /// <summary>
        /// 移动节点
        /// </summary>
        /// <param name="beMoveNode"></param>
        /// <param name="newParentNode"></param>
        /// <returns></returns>
        private bool MoveInfoNode(TreeNode beMoveNode, TreeNode newParentNode)
        {
            // Root nodes cannot be moved and false is returned; otherwise the node becomes the
            // last child of newParentNode.
            if (beMoveNode.Parent == null)
            {
                return false;
            }

            var info = (Info)beMoveNode.Tag;
            var newParentInfo = (Info)newParentNode.Tag;
            // SortNo is the new parent's last child plus one, e.g. 8 when its last child has 7, so
            // the moved node sorts last there, matching its position after Add.
            var sortNo = ((newParentNode.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0) + 1;
            // The proxy sends the SortNo command, then the parent command, and patches the cached
            // Info before the node is moved on screen.
            _dataProxy.UpdateInfoParent(info.Id, newParentInfo.Id, sortNo);
            this.Invoke(() =>
            {
                if (beMoveNode.Parent != null)
                {
                    beMoveNode.Parent.Nodes.Remove(beMoveNode);
                }
                else
                {
                    beMoveNode.TreeView.Nodes.Remove(beMoveNode);
                }
                newParentNode.Nodes.Add(beMoveNode);
            });

            return true;
        }

        /// <summary>
        /// 节点向上移动
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool MoveInfoNodeUp(TreeNode node)
        {
            // Swaps the node with its previous sibling, both in SortNo and in the tree; returns
            // false for a null node, a root or a first child.
            var sourceNode = node;
            if (sourceNode == null)
            {
                return false;
            }

            var oldParent = sourceNode.Parent;
            if (oldParent == null)
            {
                return false;
            }

            var targetNode = sourceNode.PrevNode;
            if (targetNode == null)
            {
                return false;
            }

            var sourceNodeInfo = (Info)sourceNode.Tag;
            var targetNodeInfo = (Info)targetNode.Tag;

            var sourceNodeNewOrder = sourceNodeInfo.SortNo;
            var targetNodeNewOrder = targetNodeInfo.SortNo;

            // Equal SortNo values would make the swap a no-op, so the target value is lowered by
            // one: with both at 3 the source is stored as 2 and the target keeps 3, putting the
            // source first.
            if (sourceNodeNewOrder == targetNodeNewOrder)
            {
                targetNodeNewOrder = sourceNodeNewOrder - 1;
            }

            _dataProxy.UpdateInfoSort(sourceNodeInfo.Id, targetNodeNewOrder);
            _dataProxy.UpdateInfoSort(targetNodeInfo.Id, sourceNodeNewOrder);

            // The tree edit happens directly, without this.Invoke; the source is reinserted at the
            // target's index, just before it.
            oldParent.Nodes.Remove(sourceNode);
            oldParent.Nodes.Insert(oldParent.Nodes.IndexOf(targetNode), sourceNode);

            return true;
        }

        /// <summary>
        /// 节点向下移动
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool MoveInfoNodeDown(TreeNode node)
        {
            // Mirror of MoveInfoNodeUp that swaps with the next sibling; returns false for a null
            // node, a root or a last child.
            var sourceNode = node;
            if (sourceNode == null)
            {
                return false;
            }

            var oldParent = sourceNode.Parent;
            if (oldParent == null)
            {
                return false;
            }

            var targetNode = sourceNode.NextNode;
            if (targetNode == null)
            {
                return false;
            }

            var sourceNodeInfo = (Info)sourceNode.Tag;
            var targetNodeInfo = (Info)targetNode.Tag;

            var sourceNodeNewOrder = sourceNodeInfo.SortNo;
            var targetNodeNewOrder = targetNodeInfo.SortNo;
            // With equal values the source is stored one higher: both at 4 leaves the target at 4
            // and stores the source as 5.
            if (sourceNodeNewOrder == targetNodeNewOrder)
            {
                targetNodeNewOrder = sourceNodeNewOrder + 1;
            }

            _dataProxy.UpdateInfoSort(sourceNodeInfo.Id, targetNodeNewOrder);
            _dataProxy.UpdateInfoSort(targetNodeInfo.Id, sourceNodeNewOrder);

            oldParent.Nodes.Remove(sourceNode);
            // Inserting before the node after the target places the source just after it; when the
            // target is last the source is appended.
            if (targetNode.NextNode != null)
            {
                oldParent.Nodes.Insert(oldParent.Nodes.IndexOf(targetNode.NextNode), sourceNode);
            }
            else
            {
                oldParent.Nodes.Add(sourceNode);
            }

            return true;
        }

        /// <summary>
        /// 同级节点向上或向下移动
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="upOrDown">向上移动传True，向下移动传False</param>
        /// <returns></returns>
        /// <exception cref="BizException"></exception>
        private bool MoveInfoNodesUpOrDown(List<TreeNode> nodes, bool upOrDown)
        {
            // Moves the selected siblings as a block: they must share one non-null parent,
            // otherwise a BizException is thrown. A null or empty list returns false.
            if (nodes?.Count > 0)
            {
                var firstNode = nodes.FirstOrDefault();

                var parentNode = firstNode.Parent;
                if (parentNode == null)
                {
                    throw new BizException("顶级节点不能移动");
                }

                foreach (var item in nodes)
                {
                    if (item.Parent != parentNode)
                    {
                        throw new BizException("移动节点须为同一级");
                    }
                }

                var allNodes = parentNode.Nodes.Mapping(node => (TreeNode)node);

                // Selected nodes are collected in tree order, not in the order they were selected.
                var selectedNodes = new List<TreeNode>();
                foreach (var item in allNodes)
                {
                    if (nodes.Contains(item))
                    {
                        selectedNodes.Add(item);
                    }
                }
                // When moving down the bottom-most node must move first; otherwise a selected node
                // would trade places with another selected node below it.
                if (!upOrDown)
                {
                    selectedNodes.Reverse();
                }

                // If the leading node is already at the edge, the whole batch does nothing: with
                // siblings A, B, C and D and with B and D selected, moving down returns false
                // because D is last.
                if (upOrDown)
                {
                    if (selectedNodes.FirstOrDefault() == allNodes.FirstOrDefault())
                    {
                        return false;
                    }
                }
                else
                {
                    if (selectedNodes.FirstOrDefault() == allNodes.LastOrDefault())
                    {
                        return false;
                    }
                }

                foreach (var item in selectedNodes)
                {
                    if (upOrDown)
                    {
                        // MoveUp and MoveDown are tree-node extensions; only the tree is changed
                        // in this loop.
                        item.MoveUp();
                    }
                    else
                    {
                        item.MoveDown();
                    }
                }

                // All siblings are then renumbered from 1 in their new order, e.g. four children
                // get 1, 2, 3 and 4 whatever their previous values, and the numbers are sent as
                // one batch.
                Dictionary<string, int> newOrders = new Dictionary<string, int>();
                int i = 0;
                foreach (var item in parentNode.Nodes.Mapping(node => (TreeNode)node))
                {
                    newOrders.Add(((Info)item.Tag).Id, ++i);
                }

                _dataProxy.UpdateInfosSort(newOrders);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查包含该节点的根节点是否为报验单节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool CheckNodeIsBaoYan(TreeNode node)
        {
            // The lambda is declared before it is assigned so that it can call itself; it climbs
            // Parent links until it reaches the root.
            XFunc<TreeNode, TreeNode> getRootNode = null;
            getRootNode = (n) =>
             {
                 if (n.Parent == null)
                 {
                     return n;
                 }
                 else
                 {
                     return getRootNode(n.Parent);
                 }
             };
            var root = getRootNode(node);
            var info = (Info)root.Tag;
            // Compares the root Info's Id with the literal "2"; ShowNodeContent, PasteAsLi and the
            // menu opening handler all rely on this result.
            return info.Id == "2";
        }

        /// <summary>
        /// 绑定子集树节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="infos"></param>
        /// <param name="addOneReportAndCheckContinume"></param>
        /// <param name="isBaoYuan"></param>
        /// <returns></returns>
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<Info> infos, XFunc<bool> addOneReportAndCheckContinume, bool isBaoYuan)
        {
            // Children are the Infos whose ParentId matches the parent's Id case-insensitively,
            // ordered by SortNo and then Name; each is attached, reported and given its own
            // subtree before the next sibling, so the tree fills depth-first.
            var parentNodeTag = (Info)parentNode.Tag;
            var arr = infos.FindAll(m => m.ParentId.CommonCompare(parentNodeTag.Id, StringComparison.OrdinalIgnoreCase)).OrderBy(m => m.SortNo, true, m => m.Name, true);
            foreach (var item in arr)
            {
                TreeNode node = MappingInfoNode(item);
                this.Invoke(() => { parentNode.Nodes.Add(node); });

                // A false result from the report callback means cancellation and unwinds every
                // recursion level.
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }

                if (!BindChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume, isBaoYuan))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 绑定树
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="progressReportAndCheckContinue"></param>
        private void BindTreeView(List<Info> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            int addAmount = 0;
            int total = infos.Count;

            // A report is made once per 1 percent of the records: for 250 records every 2 added
            // nodes, and for fewer than 100 records the integer division gives 0, so every node
            // reports. Reaching the total also forces a report.
            int percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> reportUt = () =>
             {
                 addAmount++;
                 if ((addAmount >= total || addAmount - lastReportIndex >= percentOneAmount))
                 {
                     lastReportIndex = addAmount;
                     // The callback receives the total first and the added count second, and
                     // returns false to stop the binding.
                     return progressReportAndCheckContinue(total, addAmount);
                 }
                 return true;
             };

            // Roots are Infos with an empty ParentId, ordered the same way as their children.
            var arr = infos.FindAll(m => string.IsNullOrEmpty(m.ParentId)).OrderBy(m => m.SortNo, true, m => m.Name, true);
            foreach (var item in arr)
            {
                TreeNode node = MappingInfoNode(item);

                this.Invoke(() => { InfoTreeView.Nodes.Add(node); });
                if (!reportUt())
                {
                    return;
                }

                // The third argument is true only for the root whose Id is "1"; that root is also
                // expanded once its subtree is bound.
                if (!BindChildTreeViewAndContinue(node, infos, reportUt, item.Id == "1"))
                {
                    return;
                }
                if (item.Id == "1")
                {
                    this.Invoke(() => { node.Expand(); });
                }
            }
        }

        /// <summary>
        /// 显示当前节点的属性，用于编辑重命名
        /// </summary>
        private void ShowCurrentNodePropertyEdit()
        {
            // Does nothing without a current node or for a root; the dialog starts from the Info's
            // name, FbfxId and type.
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            if (node.Parent == null)
            {
                return;
            }

            var info = (Info)node.Tag;
            using (Forms.UserTemplates.EditNodeDialog dialog = new Forms.UserTemplates.EditNodeDialog(_commandSender, _eventPublisher, _logFactory, info.Name, info.FbfxId, info.InfoType))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The old type is kept so a change from Folder to another type can still be
                    // detected after the proxy overwrites the cached Info.
                    var historyInfoType = info.InfoType;
                    _dataProxy.UpdateInfo(info.Id, dialog.ReturnName, dialog.ReturnFbfxId, dialog.ReturnInfoType);
                    node.Text = dialog.ReturnName;
                    SetInfoNodeImage(node);

                    if (historyInfoType == InfoType.Folder && dialog.ReturnInfoType != InfoType.Folder)
                    {
                        // When no cell content exists for the node, a blank cell with the default
                        // image is saved, so ShowNodeContent has a cell to open.
                        if (_dataProxy.GetInfoCellContent(info.Id) == null)
                        {
                            using (var cell = CellUtils.CreateCell(CellUtils.GetBlankCellContent()))
                            {
                                CommonUtils.SetDefaultImage(cell);
                                _dataProxy.SaveInfoCellContent(info.Id, CellUtils.GetContent(cell));
                            }
                        }
                    }

                    // The node is shown again so the right side switches between home page and
                    // cell to match the new type.
                    ShowNodeContent(node);
                    _commandSender.Send(new ShowNotifyCommand());
                }
            }
        }

        /// <summary>
        /// 确保有打开的工程，如无，则提示
        /// </summary>
        /// <returns></returns>
        private bool EnsureAProject()
        {
            // Returns true at once when a project file path is set. Otherwise the user chooses to
            // create a project, open one or cancel; for the first two the result is the flag set
            // by the callback as it stands when Send returns, and any other code throws
            // ArgumentOutOfRangeException.
            var projectFilePath = _commandSender.SendAndGetResult<GetCurrentOpenProjectFilePathCommand, string>(new GetCurrentOpenProjectFilePathCommand(), m => m.ReturnFilePath);
            if (!string.IsNullOrEmpty(projectFilePath))
            {
                return true;
            }

            var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "还未打开任何工程", new List<MessageDialog.ButtonItem>
            {
                new MessageDialog.ButtonItem { Code = "1", Text = "新建工程" },
                new MessageDialog.ButtonItem { Code = "2", Text = "打开现有工程" },
                new MessageDialog.ButtonItem { Code = "3", Text = "取消", Key = Keys.Escape }
            });

            if (resultCode == "3")
            {
                return false;
            }

            if (resultCode == "2")
            {
                bool hasOpen = false;

                _commandSender.Send(new ShowProjectManagerCommand
                {
                    DeleteEnabled = false,
                    OpenProjectAction = projectPath =>
                    {
                        hasOpen = true;
                    }
                });

                return hasOpen;
            }
            else if (resultCode == "1")
            {
                bool hasCreate = false;
                _commandSender.Send(new ShowCreateProjectFormCommand()
                {
                    CreatedAction = (projectPath) => { hasCreate = true; }
                });

                return hasCreate;
            }

            throw new ArgumentOutOfRangeException("resultCode");
        }

        /// <summary>
        /// 添加到用户工程中
        /// </summary>
        /// <param name="info"></param>
        private void AddToProject(Info info, bool showInfoWhenAdded = true)
        {
            // Types outside UnStatTable are rejected with a BizException before the user is asked
            // anything.
            if (!FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("节点类型不支持该操作");
            }

            if (!EnsureAProject())
            {
                return;
            }

            // The table-count check runs first, then the open cell is saved so the project
            // receives the latest edits.
            _commandSender.Send(new CheckTableAmountExceedCommand());
            _saveCurrentOpenCellAction?.Invoke();

            // The path is requested over the bus and produced by this form's own
            // GetPathDataForInfoCommand handler, which inserts a folder entry before the last one
            // unless that is Home.
            var path = _commandSender.SendAndGetResult<GetPathDataForInfoCommand, List<UserTablePathNodeModel>>(new GetPathDataForInfoCommand
            {
                UserInfoId = info.Id
            }, m => m.ReturnPathData);
            // Each path entry becomes a PathModel with no MbUri and the project-side InfoType;
            // AutoAddNameNumber is the naming policy for conflicts.
            var id = _commandSender.SendAndGetResult<AddTableCommand, string>(new AddTableCommand
            {
                IsLi = false,
                NamingPolicy = AddTableCommand.NamingPolicyType.AutoAddNameNumber,
                ShowInfoWhenAdded = showInfoWhenAdded,
                Path = path.Mapping(m => new AddTableCommand.PathModel
                {
                    FbfxId = m.FbfxId,
                    Name = m.Name,
                    MbUri = null,
                    GetCellContentFunc = m.CellContentFunc,
                    InfoType = m.InfoType.GetProjectInfoType()
                })
            }, m => m.ReturnProjectInfoId);
        }

        /// <summary>
        /// 添加到用户工程中
        /// </summary>
        /// <param name="li"></param>
        private void AddToProject(Li li, bool showInfoWhenAdded = true)
        {
            // The example's owning Info decides eligibility; a missing Info throws a BizException.
            var info = _dataProxy.GetInfo(li.InfoId);
            if (info == null)
            {
                throw new BizException("所属表格找不到");
            }
            if (!FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("节点类型不支持该操作");
            }

            if (!EnsureAProject())
            {
                return;
            }

            _commandSender.Send(new CheckTableAmountExceedCommand());
            _saveCurrentOpenCellAction?.Invoke();

            // The path comes from GetPathDataForLiCommand, also handled here, which reuses the
            // owning Info's path with the last entry's name and content taken from the example;
            // IsLi marks the addition as an example.
            var path = _commandSender.SendAndGetResult<GetPathDataForLiCommand, List<UserTablePathNodeModel>>(new GetPathDataForLiCommand
            {
                UserLiId = li.Id
            }, m => m.ReturnPathData);
            var id = _commandSender.SendAndGetResult<AddTableCommand, string>(new AddTableCommand()
            {
                IsLi = true,
                NamingPolicy = AddTableCommand.NamingPolicyType.AutoAddNameNumber,
                ShowInfoWhenAdded = showInfoWhenAdded,
                Path = path.Mapping(m => new AddTableCommand.PathModel
                {
                    FbfxId = m.FbfxId,
                    Name = m.Name,
                    MbUri = null,
                    GetCellContentFunc = m.CellContentFunc,
                    InfoType = m.InfoType.GetProjectInfoType()
                })
            }, m => m.ReturnProjectInfoId);
        }

        #endregion

        /// <summary>
        /// Runs the callback immediately when data is already loaded, otherwise only after
        /// LoadData's completion callback.
        /// </summary>
        private void LoadDataIfNot(XAction loadedCallback = null)
        {
            if (_hadLoadTemplate)
            {
                loadedCallback?.Invoke();
            }
            else
            {
                LoadData(loadedCallback);
            }
        }

        private void LoadData(XAction loadedCallback = null)
        {
            // The proxy cache is cleared so GetInfos queries the store again.
            _dataProxy.Clear();

            this.Invoke(() => { InfoTreeView.Nodes.Clear(); });
            ProgressTaskForm.Start("加载模板", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "获取数据");
                var infos = _dataProxy.GetInfos();

                progressReport(0, "展示数据");
                // The tree is hidden while nodes are added one by one and shown again in the
                // completion callback.
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = false;
                });
                BindTreeView(infos, (current, total) =>
                {
                    progressReport(current.GetPercentage(total), $"{current}/{total}");
                    if (checkCancel())
                    {
                        return false;
                    }

                    return true;
                });
            }, form =>
            {
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = true;
                });
                // The flag is set and LoadUserTemplateEvent published before the caller's callback
                // runs, so code inside that callback sees the data as loaded.
                _hadLoadTemplate = true;
                _eventPublisher.Publish(new LoadUserTemplateEvent { DateTime = DateTime.Now });

                loadedCallback?.Invoke();
            }, null, null, _log, 500);
        }

        /// <summary>
        /// Translates the tree's InfoType into the copy manager's NodeType one for one, and
        /// GetInfoType below is its exact inverse. A type without a case throws
        /// ArgumentOutOfRangeException, so copying or pasting such a node fails.
        /// </summary>
        private WELMEREL.AppContract.Commands.CopyManager.Models.NodeType GetNodeType(InfoType infoType)
        {
            switch (infoType)
            {
                case InfoType.Home:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Home;
                case InfoType.Table_Device:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Device;
                case InfoType.Table_Test:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Test;
                case InfoType.Folder:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Folder;
                case InfoType.Table_Other:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Other;
                case InfoType.Table:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Table;
                case InfoType.Table_Inspection:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Inspection;
                case InfoType.Table_Material:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Material;
                case InfoType.Table_Record:
                    return WELMEREL.AppContract.Commands.CopyManager.Models.NodeType.Record;
                default:
                    throw new ArgumentOutOfRangeException("infoType");
            }
        }

        private InfoType GetInfoType(WELMEREL.AppContract.Commands.CopyManager.Models.NodeType nodeType)
        {
            switch (nodeType)
            {
                case NodeType.Home:
                    return InfoType.Home;
                case NodeType.Device:
                    return InfoType.Table_Device;
                case NodeType.Test:
                    return InfoType.Table_Test;
                case NodeType.Folder:
                    return InfoType.Folder;
                case NodeType.Other:
                    return InfoType.Table_Other;
                case NodeType.Table:
                    return InfoType.Table;
                case NodeType.Inspection:
                    return InfoType.Table_Inspection;
                case NodeType.Material:
                    return InfoType.Table_Material;
                case NodeType.Record:
                    return InfoType.Table_Record;
                default:
                    throw new ArgumentOutOfRangeException("nodeType");
            }
        }

        /// <summary>
        /// 执行复制操作
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="cut">是否剪切</param>
        private void CopyNode(List<TreeNode> nodes, bool cut = false)
        {
            // The selection is normalized by TreeNodeUtils.DealWithSelectedNodes, and each node is
            // turned into a model together with its whole subtree.
            nodes = TreeNodeUtils.DealWithSelectedNodes(nodes);

            var nodeList = new List<NodeModel>();

            foreach (var item in nodes)
            {
                nodeList.Add(CreateCopyNode(item));
            }

            var copyCommand = new CopyNodeCommand() { Nodes = nodeList };
            // For a cut, the delete action is handed to the copy manager instead of running now;
            // Paste sends DoCutIfNeedCommand after pasting when CheckNeedCutCommand reports true.
            if (cut)
            {
                copyCommand.CutAction = () =>
                 {
                     foreach (var item in nodes)
                     {
                         DeleteNode(item);
                     }
                 };
            }

            _commandSender.Send(copyCommand);
        }

        /// <summary>
        /// The model holds name, FbfxId, cell bytes and mapped type, and recurses into every child
        /// in tree order; cell bytes are fetched through the proxy cache.
        /// </summary>
        private NodeModel CreateCopyNode(TreeNode node)
        {
            var info = (Info)node.Tag;
            NodeModel nodeModel = new NodeModel()
            {
                Name = info.Name,
                FbfxId = info.FbfxId,
                MbUri = null,
                CellContent = _dataProxy.GetInfoCellContent(info.Id),
                NodeType = GetNodeType(info.InfoType)
            };

            if (node.Nodes.Count > 0)
            {
                nodeModel.Nodes = new List<NodeModel>();

                foreach (TreeNode item in node.Nodes)
                {
                    nodeModel.Nodes.Add(CreateCopyNode(item));
                }
            }

            return nodeModel;
        }

        /// <summary>
        /// 粘贴成为其他节点的下级节点
        /// </summary>
        /// <param name="toNode"></param>
        private void Paste(TreeNode toNode)
        {
            // Nothing is pasted when the copy manager holds no nodes.
            var copyNodes = _commandSender.SendAndGetResult<GetCopyNodesCommand, List<NodeModel>>(new GetCopyNodesCommand(), m => m.ReturnNodes);

            if (!(copyNodes?.Count > 0))
            {
                return;
            }

            XAction<NodeModel, TreeNode, XFunc<bool>> copyFunc = null;
            // Each copied node gets a unique name among the target's children and a SortNo after
            // the last child, is stored through the proxy with its cell bytes and type, and then
            // its own children are pasted beneath the new node. checkContinue is tested before
            // each node and before each child.
            copyFunc = (copyNode, treeNode, checkContinue) =>
             {
                 if (!checkContinue())
                 {
                     return;
                 }

                 var sortNo = ((treeNode.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0) + 1;

                 var name = CommonUtils.GetUniqueName(copyNode.Name, treeNode.Nodes.Mapping(m => ((Info)((TreeNode)m).Tag).Name));

                 // treeNode.Name carries the parent Info Id, as set by MappingInfoNode.
                 var newInfo = _dataProxy.AddInfo(treeNode.Name, name, GetInfoType(copyNode.NodeType), copyNode.FbfxId, sortNo, copyNode.CellContent);
                 var newNode = this.Invoke<TreeNode>(() => { return MappingInfoNode(newInfo).AddTo(treeNode); });
                 this.Invoke(() => { if (treeNode.IsExpanded) { treeNode.Expand(); } });

                 if (copyNode.Nodes?.Count > 0)
                 {
                     foreach (var item in copyNode.Nodes)
                     {
                         if (!checkContinue())
                         {
                             break;
                         }

                         copyFunc(item, newNode, checkContinue);

                         this.Invoke(() => { if (!newNode.IsExpanded) { newNode.Expand(); } });
                     }
                 }
             };

            // Pasting and the pending cut run inside a cancellable progress task; the target node
            // is expanded in the completion callback.
            ProgressTaskForm.Start("正在粘贴", true, (progressReport, checkCancel, form) =>
             {
                 progressReport(-1, null);

                 foreach (var item in copyNodes)
                 {
                     copyFunc(item, toNode, () => !checkCancel());
                 }

                 // When the copied data came from a cut, the copy data is cleared and the deferred
                 // cut deletes the source nodes; this also runs after a cancelled paste.
                 if (_commandSender.SendAndGetResult<CheckNeedCutCommand, bool>(new CheckNeedCutCommand(), m => m.ReturnStatus))
                 {
                     _commandSender.Send(new ClearCopyDataCommand());
                     _commandSender.Send(new DoCutIfNeedCommand());
                 }

                 progressReport(100, null);
             }, form =>
             {
                 this.Invoke(() => { toNode.Expand(); });
             }, null, null, _log, 300);
        }

        /// <summary>
        /// 粘贴成为其他节点的示例
        /// </summary>
        /// <param name="toNode"></param>
        private void PasteAsLi(TreeNode toNode)
        {
            // Only nodes outside the root whose Id is "2" and of an UnStatTable type accept
            // examples; both checks throw a BizException.
            var isBaoYan = CheckNodeIsBaoYan(toNode);
            if (isBaoYan)
            {
                throw new BizException("报验单节点禁止添加示例");
            }

            var info = (Info)toNode.Tag;
            if (!FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("该节点禁止添加示例");
            }

            var copyNodes = _commandSender.SendAndGetResult<GetCopyNodesCommand, List<NodeModel>>(new GetCopyNodesCommand(), m => m.ReturnNodes);

            if (!(copyNodes?.Count > 0))
            {
                return;
            }

            // Only the first copied node becomes an example, and a folder is refused.
            var copyNode = copyNodes.FirstOrDefault();
            if (copyNode.NodeType == NodeType.Folder)
            {
                throw new BizException("目录节点无法存为示例");
            }

            // AddLi numbers the example and makes its name unique; the example tree is then
            // reloaded for this Info.
            var li = _dataProxy.AddLi(info.Id, copyNode.Name, copyNode.CellContent);
            LoadInfoLi(info.Id);
        }

        private void UserTemplateForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On focus, opens the current node unless it is already the opened one or
        /// NodeChangeMouseClicks is 2, in which case nothing is shown here.
        /// </summary>
        private void InfoTreeView_Enter(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            if (node == _openedInfoNode)
            {
                return;
            }

            if (InfoTreeView.NodeChangeMouseClicks == 2)
            {
                return;
            }

            ShowNodeContent(node);
            this.Invoke(() =>
            {
                if (!InfoTreeView.Focused)
                {
                    InfoTreeView.Focus();
                }
            });
        }

        /// <summary>
        /// Unlike the Enter handler, this reopens the node even when it is the opened one; the
        /// current node is synced first.
        /// </summary>
        private void InfoTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null)
            {
                return;
            }

            if (InfoTreeView.NodeChangeMouseClicks == 2)
            {
                return;
            }

            if (InfoTreeView.CurrentNode != node)
            {
                InfoTreeView.SetCurrentNode(node, false);
            }
            ShowNodeContent(node);
            this.Invoke(() =>
            {
                if (!InfoTreeView.Focused)
                {
                    InfoTreeView.Focus();
                }
            });
        }

        /// <summary>
        /// A double click adds eligible nodes to the project; other types are ignored without a
        /// message.
        /// </summary>
        private void InfoTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            var info = (Info)node.Tag;
            bool assigned = FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(info.InfoType);
            if (assigned)
            {
                AddToProject(info);
            }
        }

        private void InfoMenu_FastAdd_Click(object sender, EventArgs e)
        {
            // The menu opening handler disables this item for ineligible types, and AddToProject
            // throws for them as well.
            AddToProject((Info)InfoTreeView.CurrentNode.Tag);
        }

        /// <summary>
        /// A folder beside the current node is created by adding it to that node's parent; roots
        /// have no parent and are refused with a message.
        /// </summary>
        private void InfoMenu_AddFolder_SameLevel_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            var parent = node.Parent;
            if (parent == null)
            {
                MessageBox.Show(this, "根节点不能添加同级文件夹！");
                return;
            }

            AddFolder(parent);
        }

        private void InfoMenu_AddFolder_Children_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            AddFolder(node);
        }

        private void InfoMenu_AddTable_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            AddTable(node);
        }

        private void InfoMenu_Delete_Click(object sender, EventArgs e)
        {
            // An empty selection throws; the selection is normalized next, and any root in it
            // blocks the whole delete with a message.
            var nodes = InfoTreeView.SelectedNodes;
            if (!nodes.HasLength())
            {
                throw new BizException("未选择节点");
            }

            var deleteNodes = TreeNodeUtils.DealWithSelectedNodes(nodes);

            bool includeRoot = deleteNodes.Find(m => m.Parent == null) != null;
            bool canSubNode = deleteNodes.Find(m => m.Nodes.Count > 0) != null;

            if (includeRoot)
            {
                MessageBox.Show("根节点不能删除！", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The confirmation counts the nodes as selected, before normalization.
                if (MessageBox.Show($"确定要删除选中的{nodes.Count}个节点！", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // A second warning appears when any node to delete has children, since DeleteNode
                // removes whole subtrees.
                if (canSubNode)
                {
                    if (MessageBox.Show("被删除节点含有子节点，确定继续删除？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                ProgressTaskForm.Start("删除", true, (progressReport, checkCancel, form) =>
                 {
                     progressReport(-1, null);
                     foreach (var item in deleteNodes)
                     {
                         DeleteNode(item);
                     }
                 }, form =>
                 {
                     _commandSender.Send(new ShowNotifyCommand("删除操作完成"));
                 }, null, null, _log, 300);
            }
        }

        /// <summary>
        /// Only .xls files can be chosen; no tree node is created here, the import is left to the
        /// ImportExcelCommand handler after the user confirms.
        /// </summary>
        private void InfoMenu_ImportTable_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Excel文件(*.xls)|*.xls;";
                d.Multiselect = false;
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    var fileName = d.FileName;

                    if (MessageBox.Show(this, "导入表格将覆盖当前表格，继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _commandSender.Send(new ImportExcelCommand { FileName = fileName });
                    }
                }
            }
        }

        private void InfoMenu_ImportTables_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            AddTables(node);
        }

        private void InfoMenu_Export_Excel_Click(object sender, EventArgs e)
        {
            // The province id is sent with MakeSureIsVipOrThrowExceptionCommand before the open
            // cell is saved and the export command is sent with the current node's text as its
            // name.
            var province = _commandSender.SendAndGetResult<GetCurrentProvinceCommand, int>(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);
            _commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(province));

            _saveCurrentOpenCellAction?.Invoke();
            _commandSender.Send(new ExportCellCommand { Type = ExportCellCommand.FileType.Excel, Name = InfoTreeView.CurrentNode?.Text });
        }

        private void InfoMenu_Export_PDF_Click(object sender, EventArgs e)
        {
            // Same sequence as InfoMenu_Export_Excel_Click, with the Pdf file type.
            var province = _commandSender.SendAndGetResult<GetCurrentProvinceCommand, int>(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);
            _commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(province));

            _saveCurrentOpenCellAction?.Invoke();
            _commandSender.Send(new ExportCellCommand { Type = ExportCellCommand.FileType.Pdf, Name = InfoTreeView.CurrentNode?.Text });
        }

        #region EditNode

        private void InfoMenu_EditNode_Click(object sender, EventArgs e)
        {
            ShowCurrentNodePropertyEdit();
        }
        #endregion

        /// <summary>
        /// Items whose Name starts with "Menu_Root" show only on a root node and all others only on
        /// non-root nodes; enabled states are then set for the visible set.
        /// </summary>
        private void InfoMenu_Opening(object sender, CancelEventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            var info = (Info)node.Tag;
            bool isRoot = node.Parent == null;

            var menu = (ContextMenuStrip)sender;
            //控制显示的菜单
            foreach (var item in menu.Items)
            {
                if (((ToolStripItem)item).Name.StartsWith("Menu_Root"))
                {
                    ((ToolStripItem)item).Visible = isRoot;
                }
                else
                {
                    ((ToolStripItem)item).Visible = !isRoot;
                }
            }
            if (!isRoot)
            {
                bool assigned = FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(info.InfoType);
                // Under the root whose Id is "2" quick-add is hidden; elsewhere it is enabled only
                // for UnStatTable types.
                if (CheckNodeIsBaoYan(node))
                {
                    InfoMenu_FastAdd.Visible = false;
                }
                else
                {
                    InfoMenu_FastAdd.Enabled = assigned;
                }

                // Import and export are enabled only for types listed in UserMbInfoTypes.Table.
                bool isTable = FENSATRA.App.v2.Utils.UserMbInfoTypes.Table.Contains(info.InfoType);
                InfoMenu_ImportTable.Enabled = isTable;
                InfoMenu_Export.Enabled = isTable;
                InfoMenu_Export_Excel.Enabled = isTable;
                InfoMenu_Export_PDF.Enabled = isTable;

                InfoMenu_Copy.Enabled = true;
                InfoMenu_Cut.Enabled = true;
                // Paste needs copy data; paste as example also needs an eligible type and is
                // hidden, not just disabled, when either is missing.
                bool can = _commandSender.SendAndGetResult<CheckHadCopyDataCommand, bool>(new CheckHadCopyDataCommand(), m => m.ReturnStatus);
                InfoMenu_Paste.Enabled = can;

                InfoMenu_PasteAsLi.Enabled = can && assigned;
                InfoMenu_PasteAsLi.Visible = can && assigned;
            }
            else
            {
                Menu_Root_Paste.Enabled = _commandSender.SendAndGetResult<CheckHadCopyDataCommand, bool>(new CheckHadCopyDataCommand(), m => m.ReturnStatus);
            }
        }

        private void InfoMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Re-enables every top-level item so the next opening starts from an all-enabled
            // state; items inside submenus, such as the export choices, keep the state Opening
            // gave them.
            var menu = (ContextMenuStrip)sender;
            foreach (var item in menu.Items)
            {
                ((ToolStripItem)item).Enabled = true;
            }
        }

        private void ToolExpand_Click(object sender, EventArgs e)
        {
            InfoTreeView?.CurrentNode?.ExpandAll();
        }

        private void ToolCollapse_Click(object sender, EventArgs e)
        {
            InfoTreeView?.CurrentNode?.Collapse();
        }

        /// <summary>
        /// Moves the whole selection; root or mixed-level selections throw a BizException.
        /// </summary>
        private void ToolMoveUp_Click(object sender, EventArgs e)
        {
            MoveInfoNodesUpOrDown(InfoTreeView.SelectedNodes, true);
        }

        private void ToolMoveDown_Click(object sender, EventArgs e)
        {
            MoveInfoNodesUpOrDown(InfoTreeView.SelectedNodes, false);
        }

        /// <summary>
        /// The previous sibling becomes the new parent and the node is appended as its last child;
        /// a first child throws a BizException.
        /// </summary>
        private void ToolMoveRight_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            var oldParent = node.Parent;
            if (oldParent == null)
            {
                throw new BizException("顶部节点不能移动");
            }

            var newParent = node.PrevNode;
            if (newParent == null)
            {
                throw new BizException("已降至最尾节点");
            }

            if (MoveInfoNode(node, newParent))
            {
                if (!newParent.IsExpanded)
                {
                    newParent.Expand();
                }
            }
        }

        /// <summary>
        /// The grandparent becomes the parent; the node is appended at the end of the grandparent's
        /// children rather than next to its old parent.
        /// </summary>
        private void ToolMoveLeft_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要移动的节点");
            }

            var oldParent = node.Parent;
            if (oldParent == null)
            {
                throw new BizException("顶部节点不能移动");
            }

            var newParent = oldParent.Parent;
            if (newParent == null)
            {
                throw new BizException("已升至最高节点");
            }

            if (MoveInfoNode(node, newParent))
            {
                if (!newParent.IsExpanded)
                {
                    newParent.Expand();
                }
            }
        }

        /// <summary>
        /// The example is added only after the data has loaded; the example tree is not refreshed
        /// here.
        /// </summary>
        void ICommandHandler<AppendUserLiCommand>.Handle(AppendUserLiCommand command)
        {
            LoadDataIfNot(() =>
            {
                var userInfo = _dataProxy.GetInfo(command.InfoId);

                _dataProxy.AddLi(userInfo.Id, command.Name, command.CellContent);
            });
        }

        /// <summary>
        /// The root named by the literal is searched among Infos with an empty ParentId, and a
        /// missing root throws. Descendants come from CollectionUtils.GetChilds with a ParentId
        /// lookup, and each item carries an accessor that reads content lazily.
        /// </summary>
        void ICommandHandler<GetUserTableInfosCommand>.Handle(GetUserTableInfosCommand command)
        {
            var allInfos = _dataProxy.GetInfos();

            var info = allInfos.Find(info2 => string.IsNullOrEmpty(info2.ParentId) && info2.Name == "我的表格");
            if (info == null)
            {
                throw new BizException("找不到“我的表格”节点");
            }

            var childs = CollectionUtils.GetChilds(info, i => allInfos.FindAll(info2 => info2.ParentId == i.Id));

            command.ReturnInfos = childs?.Mapping(info2 => new GetUserTableInfosCommand.Item
            {
                Name = info2.Name,
                Id = info2.Id,
                InfoType = info2.InfoType,
                ParentId = info2.ParentId,
                SortNo = info2.SortNo,
                GetCellContentFunc = () => _dataProxy.GetInfoCellContent(info2.Id)
            });
        }

        /// <summary>
        /// ReturnInfo stays unset when the Id is unknown.
        /// </summary>
        void ICommandHandler<GetUserInfoCommand>.Handle(GetUserInfoCommand command)
        {
            var info = _dataProxy.GetInfo(command.Id);
            if (info != null)
            {
                command.ReturnInfo = new GetUserInfoCommand.Item
                {
                    Id = info.Id,
                    Name = info.Name,
                    InfoType = info.InfoType,
                    ParentId = info.ParentId,
                    SortNo = info.SortNo,
                    FbfxId = info.FbfxId,
                    GetCellContentFunc = () => _dataProxy.GetInfoCellContent(info.Id)
                };
            }
        }

        void ICommandHandler<GetUserLiCommand>.Handle(GetUserLiCommand command)
        {
            // A missing example leaves ReturnInfo null; content is read through the proxy only
            // when the accessor is called.
            command.ReturnInfo = _dataProxy.GetLi(command.Id)?.ModelMapping(m => new GetUserLiCommand.Item
            {
                Id = m.Id,
                Name = m.Name,
                SortNo = m.SortNo,
                GetCellContentFunc = () => { return _dataProxy.GetLiCellContent(m.Id); }
            });
        }

        void ICommandHandler<GetUserLiesByInfoCommand>.Handle(GetUserLiesByInfoCommand command)
        {
            // Content for each example is fetched lazily through the proxy cache.
            var list = _dataProxy.GetLies(command.UserInfoId);

            command.ReturnList = list?.Mapping(li => new GetUserLiesByInfoCommand.Item
            {
                Id = li.Id,
                Name = li.Name,
                SortNo = li.SortNo,
                GetCellContentFunc = () => _dataProxy.GetLiCellContent(li.Id)
            });
        }

        void ICommandHandler<GetInfosCommand>.Handle(GetInfosCommand command)
        {
            // Returns the proxy's own list instance, so callers see later cache changes and their
            // edits reach the cache.
            command.ReturnData = _dataProxy.GetInfos();
        }

        void ICommandHandler<GetUserInfoCellContentCommand>.Handle(GetUserInfoCellContentCommand command)
        {
            command.ReturnCellContent = _dataProxy.GetInfoCellContent(command.Id);
        }

        /// <summary>
        /// An unknown Id leaves ReturnPathData unset.
        /// </summary>
        void ICommandHandler<GetPathDataForInfoCommand>.Handle(GetPathDataForInfoCommand command)
        {
            var userInfo = _dataProxy.GetInfo(command.UserInfoId);
            if (userInfo == null)
            {
                return;
            }

            var infos = _dataProxy.GetInfos();

            // Ancestors come from CollectionUtils.GetParents; the list is reversed and its first
            // entry dropped before the Info itself is appended.
            var pathInfos = CollectionUtils.GetParents(userInfo, m => infos.Find(m2 => m2.Id == m.ParentId)) ?? new List<Info>();
            if (pathInfos.Count > 0)
            {
                pathInfos.Reverse();
                pathInfos.RemoveAt(0);
            }

            pathInfos.Add(userInfo);
            var list = pathInfos.Mapping(m => new UserTablePathNodeModel
            {
                Name = m.Name,
                FbfxId = m.FbfxId,
                InfoType = m.InfoType,
                CellContentFunc = () => _dataProxy.GetInfoCellContent(m.Id)
            });

            // A non-Home last entry gets a Folder entry with the same name and no content inserted
            // before it: a mapped list [X, T] becomes [X, T as Folder, T].
            var lastNode = list.LastOrDefault();
            if (lastNode.InfoType != InfoType.Home)
            {
                list.Insert(list.Count - 1, new UserTablePathNodeModel { Name = lastNode.Name, InfoType = InfoType.Folder });
            }

            command.ReturnPathData = list;
        }

        /// <summary>
        /// An unknown example or owning Info leaves ReturnPathData unset.
        /// </summary>
        void ICommandHandler<GetPathDataForLiCommand>.Handle(GetPathDataForLiCommand command)
        {
            var li = _dataProxy.GetLi(command.UserLiId);
            if (li == null)
            {
                return;
            }
            var userInfo = _dataProxy.GetInfo(li.InfoId);
            if (userInfo == null)
            {
                return;
            }

            // The Info path is obtained through the bus, so it goes through the
            // GetPathDataForInfoCommand handler above.
            var list = _commandSender.SendAndGetResult<GetPathDataForInfoCommand, List<UserTablePathNodeModel>>(new GetPathDataForInfoCommand
            {
                UserInfoId = userInfo.Id
            }, m => m.ReturnPathData);
            if (!list.HasLength())
            {
                return;
            }

            // The last entry is the table itself; its name and content accessor are replaced with
            // the example's, while the inserted folder entry keeps the Info name. New models are
            // then built for the result.
            var lastNode = list.LastOrDefault();
            lastNode.CellContentFunc = () => _dataProxy.GetLiCellContent(li.Id);
            lastNode.Name = li.Name;

            command.ReturnPathData = list.Mapping(m => new UserTablePathNodeModel
            {
                CellContentFunc = m.CellContentFunc,
                FbfxId = m.FbfxId,
                InfoType = m.InfoType,
                Name = m.Name
            });
        }

        /// <summary>
        /// An empty path throws at once. The walk starts at the Info whose Id is "1" and follows
        /// children matching each segment case-insensitively, so ["A", "b"] finds the child "a" and
        /// then its child "B"; a missing segment leaves ReturnInfo unset.
        /// </summary>
        void ICommandHandler<FindInfoByPathCommand>.Handle(FindInfoByPathCommand command)
        {
            if (!command.Path.HasLength())
            {
                throw new ArgumentException($"{nameof(command.Path)} is empty");
            }

            LoadDataIfNot(() =>
            {
                var infos = _dataProxy.GetInfos();
                var info = _dataProxy.GetInfo("1");
                foreach (var path in command.Path)
                {
                    if (string.IsNullOrEmpty(path))
                    {
                        throw new ArgumentException($"{nameof(command.Path)} has empty item");
                    }

                    info = infos.Find(m => m.ParentId == info.Id && path.Equals(m.Name, StringComparison.OrdinalIgnoreCase));
                    if (info == null)
                    {
                        return;
                    }
                }

                command.ReturnInfo = info;
            });
        }

        void ICommandHandler<ShowNodeCommand>.Handle(ShowNodeCommand command)
        {
            // Unknown Ids are ignored; the node is found by key, which MappingInfoNode set to the
            // Info Id.
            var info = _dataProxy.GetInfo(command.InfoId);
            if (info == null)
            {
                return;
            }

            var node = InfoTreeView.Nodes.Find(info.Id, true)?.FirstOrDefault();
            if (node != null)
            {
                // When the target is already current, the current node is moved to the first root
                // first, so the next SetCurrentNode is a switch to the target rather than a
                // repeat.
                if (InfoTreeView.CurrentNode == node)
                {
                    InfoTreeView.SetCurrentNode(InfoTreeView.Nodes[0], false);
                }
                InfoTreeView.SetCurrentNode(node, true);
                node.EnsureVisible();
            }
        }

        void IEventHandler<RightTabChangeEvent>.Handle(RightTabChangeEvent @event)
        {
            // Only the 设计者主页 page counts as shown, and showing it triggers the lazy load.
            if (@event.VisiblePage == RightTabChangeEvent.Page.设计者主页)
            {
                _formIsShow = true;
            }
            else
            {
                _formIsShow = false;
            }

            if (_formIsShow)
            {
                LoadDataIfNot();
            }
        }

        void IEventHandler<DesignStatusChangeEvent>.Handle(DesignStatusChangeEvent @event)
        {
        }

        void IEventHandler<InfosChangeEvent>.Handle(InfosChangeEvent @event)
        {
            // The next LoadDataIfNot rebuilds everything; it runs now only if the page is visible,
            // otherwise when RightTabChangeEvent next reports it shown.
            _hadLoadTemplate = false;
            if (_formIsShow)
            {
                LoadDataIfNot();
            }
        }

        private void Menu_Root_AddFolder_Click(object sender, EventArgs e)
        {
            // The root menu handlers act on the current node itself, which Opening guarantees is a
            // root when these items are visible.
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            AddFolder(node);
        }

        private void Menu_Root_AddTable_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            AddTable(node);
        }

        private void Menu_Root_ImportTables_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            AddTables(node);
        }

        /// <summary>
        /// Mirrors InfoTreeView_TreeNodeChanged for the example tree.
        /// </summary>
        private void LiTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null)
            {
                return;
            }

            if (LiTreeView.NodeChangeMouseClicks == 2)
            {
                return;
            }

            if (LiTreeView.CurrentNode != node)
            {
                LiTreeView.SetCurrentNode(node, false);
            }
            ShowLiNodeContent(node);
            this.Invoke(() =>
            {
                if (!LiTreeView.Focused)
                {
                    LiTreeView.Focus();
                }
            });
        }

        private void LiTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            // Eligibility comes from the owning Info's type.
            var li = (Li)node.Tag;
            var info = _dataProxy.GetInfo(li.InfoId);
            bool assigned = FENSATRA.App.v2.Utils.UserMbInfoTypes.UnStatTable.Contains(info.InfoType);
            if (assigned)
            {
                AddToProject(li);
            }
        }

        /// <summary>
        /// Mirrors InfoTreeView_Enter, compared against the opened example node.
        /// </summary>
        private void LiTreeView_Enter(object sender, EventArgs e)
        {
            var node = LiTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            if (node == _openedLiNode)
            {
                return;
            }

            if (LiTreeView.NodeChangeMouseClicks == 2)
            {
                return;
            }

            ShowLiNodeContent(node);
            this.Invoke(() =>
            {
                if (!LiTreeView.Focused)
                {
                    LiTreeView.Focus();
                }
            });
        }

        private void LiMenu_Add_Click(object sender, EventArgs e)
        {
            AddToProject((Li)LiTreeView.CurrentNode.Tag);
        }

        private void LiMenu_DeleteUserLi_Click(object sender, EventArgs e)
        {
            // Does nothing unless some selected node holds a Li; one confirmation covers all of
            // them, and a notification is sent for each deleted example.
            var nodes = LiTreeView.SelectedNodes;
            if (!nodes.Exists(m => m.Tag is Li))
            {
                return;
            }

            if (MessageBox.Show(this, "确定要删除该示例？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            foreach (var item in nodes)
            {
                if (item.Tag is Li)
                {
                    var li = (Li)item.Tag;
                    _dataProxy.DeleteLi(li.Id);
                    item.Remove();
                    _commandSender.Send(new ShowNotifyCommand("删除操作完成"));
                }
            }
        }

        private void LiMenu_RenameUserLi_Click(object sender, EventArgs e)
        {
            ShowCurrentLiPropertyEdit();
        }

        private void LiMenu_Copy_Click(object sender, EventArgs e)
        {
            var nodes = LiTreeView.SelectedNodes;
            // Examples are copied as plain Table nodes with their cell bytes and no FbfxId;
            // nothing is sent when the selection is empty.
            var nodeList = new List<NodeModel>();
            foreach (var item in nodes)
            {
                var li = (Li)item.Tag;
                nodeList.Add(new NodeModel
                {
                    Name = li.Name,
                    CellContent = _dataProxy.GetLiCellContent(li.Id),
                    NodeType = NodeType.Table
                });
            }

            if (nodeList.Count > 0)
            {
                _commandSender.Send(new CopyNodeCommand { Nodes = nodeList });
                _commandSender.Send(new ShowStatusTextCommand("已复制"));
            }
        }

        private void InfoMenu_Copy_Click(object sender, EventArgs e)
        {
            // Roots cannot be copied; the open cell is saved first so the copied bytes include its
            // latest edits.
            var nodes = CollectionUtils.Copy(InfoTreeView.SelectedNodes);
            if (!nodes.HasLength())
            {
                return;
            }

            if (CollectionUtils.Any(nodes, m => m.Parent == null))
            {
                throw new BizException("根结点不允许复制");
            }

            _saveCurrentOpenCellAction?.Invoke();
            CopyNode(nodes, false);
        }

        private void InfoMenu_Cut_Click(object sender, EventArgs e)
        {
            // For a cut the nodes stay in place until a paste triggers the deferred deletion.
            var nodes = CollectionUtils.Copy(InfoTreeView.SelectedNodes);
            if (!nodes.HasLength())
            {
                return;
            }

            if (CollectionUtils.Any(nodes, m => m.Parent == null))
            {
                throw new BizException("根结点不允许剪切");
            }

            _saveCurrentOpenCellAction?.Invoke();
            CopyNode(nodes, true);
        }

        private void InfoMenu_Paste_Click(object sender, EventArgs e)
        {
            // Both paste handlers paste as children of the current node.
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要粘贴的节点");
            }

            Paste(node);
        }

        private void Menu_Root_Paste_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要粘贴的节点");
            }

            Paste(node);
        }

        private void InfoMenu_PasteAsLi_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要粘贴的节点");
            }

            PasteAsLi(node);
        }

        /// <summary>
        /// 操作数据库的代理
        /// </summary>
        private class DataProxy
        {
            private ICommandSender _commandSender { get; set; }
            private IEventPublisher _eventPublisher { get; set; }
            private ILogFactory _logFactory { get; set; }

            /// <summary>
            /// The Info and Li lists are loaded together on first read and then patched in place by
            /// each add, update and delete.
            /// </summary>
            private List<Info> _infos;
            private List<Li> _lies;
            private bool _loaded;
            /// <summary>
            /// 文件内容列表，key为Info的Id,value为文件内容byte[]
            /// </summary>
            private Dictionary<string, byte[]> _infoCellContents = new Dictionary<string, byte[]>();
            /// <summary>
            /// 示例内容列表，key为Li的Id,value为文件内容byte[]
            /// </summary>
            private Dictionary<string, byte[]> _liCellContents = new Dictionary<string, byte[]>();

            public DataProxy(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _logFactory = logFactory;
            }

            /// <summary>
            /// Both queries run together; a null result becomes an empty list so later Find calls
            /// work.
            /// </summary>
            private void LoadListIfNot()
            {
                if (!_loaded)
                {
                    _infos = _commandSender.SendAndGetResult<QueryInfosCommand, List<Info>>(new QueryInfosCommand(), m => m.ReturnList) ?? new List<Info>();
                    _lies = _commandSender.SendAndGetResult<QueryLiesCommand, List<Li>>(new QueryLiesCommand(), m => m.ReturnList) ?? new List<Li>();
                    _loaded = true;
                }
            }

            /// <summary>
            /// Drops both lists and both content caches; the next read queries everything again.
            /// </summary>
            public void Clear()
            {
                _loaded = false;

                _infos = null;
                _infoCellContents?.Clear();

                _lies = null;
                _liCellContents?.Clear();
            }

            public List<Info> GetInfos()
            {
                LoadListIfNot();

                return _infos;
            }

            public Info GetInfo(string id)
            {
                LoadListIfNot();

                // Returns null for an unknown Id.
                return _infos.Find(m => m.Id == id);
            }

            /// <summary>
            /// A cache miss queries the store and caches the result even when it is null, so
            /// missing content is not queried again until Clear. Unlike the list reads, this does
            /// not load the lists.
            /// </summary>
            public byte[] GetInfoCellContent(string infoId)
            {
                if (!_infoCellContents.ContainsKey(infoId))
                {
                    var bytes = _commandSender.SendAndGetResult<GetInfoCellContentCommand, byte[]>(new GetInfoCellContentCommand
                    {
                        Id = infoId
                    }, m => m.ReturnContent);

                    _infoCellContents.Add(infoId, bytes);
                }
                return _infoCellContents[infoId];
            }

            /// <summary>
            /// A cached Id is updated directly; an uncached one is saved only if the Info exists in
            /// the list, otherwise the call is ignored.
            /// </summary>
            public void SaveInfoCellContent(string infoId, byte[] bytes)
            {
                if (_infoCellContents.ContainsKey(infoId))
                {
                    _commandSender.Send(new UpdateInfoCellContentCommand
                    {
                        Id = infoId,
                        CellContent = bytes
                    });
                    _infoCellContents[infoId] = bytes;
                }
                else
                {
                    var info = GetInfo(infoId);
                    if (info == null)
                    {
                        return;
                    }

                    _commandSender.Send(new UpdateInfoCellContentCommand
                    {
                        Id = infoId,
                        CellContent = bytes
                    });
                    _infoCellContents.Add(infoId, bytes);
                }
            }

            /// <summary>
            /// 批量更新Info的排序
            /// </summary>
            /// <param name="idAndSortNos"></param>
            public void UpdateInfosSort(Dictionary<string, int> idAndSortNos)
            {
                // Null or empty input sends nothing; otherwise one batch command is sent and each
                // cached Info gets its new number.
                if (!(idAndSortNos?.Count > 0))
                {
                    return;
                }

                _commandSender.Send(new UpdateInfosSortNoCommand
                {
                    IdAndSorts = idAndSortNos
                });

                foreach (var item in idAndSortNos)
                {
                    var info = GetInfo(item.Key);
                    info.SortNo = item.Value;
                }
            }

            /// <summary>
            /// An unknown Id is ignored; the cache is patched after the command is sent.
            /// </summary>
            public void UpdateInfoSort(string id, int sortNo)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    return;
                }

                _commandSender.Send(new UpdateInfoSortNoCommand
                {
                    Id = id,
                    SortNo = sortNo,
                });

                info.SortNo = sortNo;
            }

            public void UpdateInfoParent(string id, string newParentId, int sortNo)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    return;
                }

                // The sort number is sent before the parent change, as two separate commands.
                _commandSender.Send(new UpdateInfoSortNoCommand
                {
                    Id = id,
                    SortNo = sortNo
                });

                _commandSender.Send(new UpdateInfoParentCommand
                {
                    Id = id,
                    ParentId = newParentId
                });

                info.SortNo = sortNo;
                info.ParentId = newParentId;
            }

            public void UpdateInfo(string id, string name, string fbfxId, InfoType infoType)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    return;
                }

                // The name is passed through NodeNameClear before it is stored or cached.
                name = FENSATRA.App.v2.Utils.CommonUtils.NodeNameClear(name);
                _commandSender.Send(new UpdateInfoPropertyCommand
                {
                    Id = id,
                    FbfxId = fbfxId,
                    InfoType = infoType,
                    Name = name
                });

                info.Name = name;
                info.FbfxId = fbfxId;
                info.InfoType = infoType;
            }

            /// <summary>
            /// Adds to the cached list without calling LoadListIfNot, so the lists must already be
            /// loaded. The new Id is a fresh Guid string, and the content is cached at once so the
            /// new node opens without a query.
            /// </summary>
            public Info AddInfo(string parentId, string name, InfoType infoType, string fbfxId, int sortNo, byte[] cellContent)
            {
                name = FENSATRA.App.v2.Utils.CommonUtils.NodeNameClear(name);
                var newInfo = new Info
                {
                    Id = Guid.NewGuid().ToString(),
                    ParentId = parentId,
                    InfoType = infoType,
                    Name = name,
                    SortNo = sortNo,
                    FbfxId = fbfxId,
                };
                var newContent = new InfoCellContent
                {
                    Id = newInfo.Id,
                    CellContent = cellContent
                };
                _commandSender.Send(new AddInfoCommand
                {
                    Id = newInfo.Id,
                    ParentId = newInfo.ParentId,
                    Name = newInfo.Name,
                    SortNo = newInfo.SortNo,
                    FbfxId = newInfo.FbfxId,
                    InfoType = newInfo.InfoType,
                    CellContent = newContent.CellContent
                });

                _infos.Add(newInfo);
                _infoCellContents.Add(newContent.Id, newContent.CellContent);

                return newInfo;
            }

            /// <summary>
            /// Removes only this Id; children must be deleted by the caller, as DeleteNode does.
            /// </summary>
            public void DeleteInfo(string id)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    return;
                }

                _commandSender.Send(new DeleteInfoCommand()
                {
                    Id = id
                });
                _infos.Remove(info);
                _infoCellContents.Remove(info.Id);
            }

            public List<Li> GetLies()
            {
                LoadListIfNot();

                return _lies;
            }

            /// <summary>
            /// FindAll returns a new filtered list, so callers can reorder it without touching the
            /// cache.
            /// </summary>
            public List<Li> GetLies(string infoId)
            {
                LoadListIfNot();

                return _lies?.FindAll(m => m.InfoId == infoId);
            }

            public Li GetLi(string id)
            {
                LoadListIfNot();

                return _lies.Find(m => m.Id == id);
            }

            /// <summary>
            /// Same caching rule as GetInfoCellContent, keyed by example Id.
            /// </summary>
            public byte[] GetLiCellContent(string liId)
            {
                if (!_liCellContents.ContainsKey(liId))
                {
                    var bytes = _commandSender.SendAndGetResult<GetLiCellContentCommand, byte[]>(new GetLiCellContentCommand
                    {
                        Id = liId
                    }, m => m.ReturnContent);

                    _liCellContents.Add(liId, bytes);
                }
                return _liCellContents[liId];
            }

            /// <summary>
            /// Same rules as SaveInfoCellContent, applied to examples.
            /// </summary>
            public void SaveLiCellContent(string liId, byte[] bytes)
            {
                if (_liCellContents.ContainsKey(liId))
                {
                    _commandSender.Send(new UpdateLiCellContentCommand
                    {
                        Id = liId,
                        CellContent = bytes
                    });
                    _liCellContents[liId] = bytes;
                }
                else
                {
                    var li = GetLi(liId);
                    if (li == null)
                    {
                        return;
                    }

                    _commandSender.Send(new UpdateLiCellContentCommand
                    {
                        Id = liId,
                        CellContent = bytes
                    });

                    _liCellContents.Add(liId, bytes);
                }
            }

            /// <summary>
            /// Unknown Ids are ignored; otherwise the store, the list and the content cache all
            /// drop the example.
            /// </summary>
            public void DeleteLi(string id)
            {
                var li = GetLi(id);
                if (li == null)
                {
                    return;
                }
                _commandSender.Send(new DeleteLiCommand()
                {
                    Id = id
                });
                _lies.Remove(li);
                _liCellContents.Remove(li.Id);
            }

            public Li AddLi(string infoId, string name, byte[] cellContent)
            {
                name = FENSATRA.App.v2.Utils.CommonUtils.NodeNameClear(name);
                // The new SortNo is the last SortNo after ordering plus one; with SortNos 1, 4 and
                // 2 ordered ascending that is 5, and with no examples it is 1.
                var lies = GetLies(infoId)?.OrderBy(m => m.SortNo, true);
                var sortNo = (lies?.LastOrDefault()?.SortNo ?? 0) + 1;

                // The name is then made unique among this Info's examples.
                name = FENSATRA.App.v2.Utils.CommonUtils.GetUniqueName(name, lies?.Mapping(m => m.Name));

                var newLi = new Li
                {
                    Id = Guid.NewGuid().ToString(),
                    InfoId = infoId,
                    Name = name,
                    SortNo = sortNo
                };

                var newContent = new LiCellContent
                {
                    Id = newLi.Id,
                    CellContent = cellContent
                };

                _commandSender.Send(new AddLiCommand
                {
                    Id = newLi.Id,
                    InfoId = newLi.InfoId,
                    Name = newLi.Name,
                    SortNo = newLi.SortNo,
                    CellContent = newContent.CellContent
                });

                // Requires the lists to be loaded, which the GetLies call above ensures.
                _lies.Add(newLi);
                _liCellContents.Add(newContent.Id, newContent.CellContent);

                return newLi;
            }

            /// <summary>
            /// An unknown example, or a name equal to the current one after NodeNameClear, sends
            /// nothing.
            /// </summary>
            public void UpdateLiName(string id, string name)
            {
                name = FENSATRA.App.v2.Utils.CommonUtils.NodeNameClear(name);
                var li = GetLi(id);
                if (li == null || li.Name == name)
                {
                    return;
                }

                _commandSender.Send(new UpdateLiNameCommand
                {
                    Id = id,
                    Name = name
                });

                li.Name = name;
            }
        }
    }
}
