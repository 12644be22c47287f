/*
 * Shows the system templates from a local template database as a tree, and opens the selected
 * template's cell content through commands sent on the bus. The database path is fetched when the
 * form is first shown. A nested proxy caches the info list and each cell's bytes read from that
 * database. Binding runs under a progress dialog and starts when the system template tab becomes
 * visible with nothing loaded. An import-completed event drops the cache and forces the next
 * rebind. While design mode is on, the open cell is saved back through the proxy when it closes,
 * before copying, on leaving design mode and when the form closes.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.v2.Utils;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Entities.Mbs;
using WELMEREL.Contract.Events.Templates;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.SystemTemplateManager;
using WELMEREL.Cell;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// Receives bus events for data imports, right-tab switches and design mode changes; the
    /// handlers near the end of the class drive loading and saving.
    /// </summary>
    public class SystemTemplateForm : Form, IEventHandler<ImportDataCompletedEvent>
        , IEventHandler<RightTabChangeEvent>,
        IEventHandler<DesignStatusChangeEvent>
    {
        #region 变量

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// Created in the Shown handler, so it is null until then; the import handler checks it for
        /// null before clearing.
        /// </summary>
        private LocalTemplateDataProxy _localTemplateDataProxy;

        /// <summary>
        /// Set by the tab-change handler; true only while the system template page is the visible
        /// right tab.
        /// </summary>
        private bool _formIsShow;
        /// <summary>
        /// True once a bind finishes successfully; an import resets it so the tree is rebuilt the
        /// next time the tab is shown.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Mirrors the last DesignStatusChangeEvent; decides whether cell edits are allowed and
        /// whether closing a cell writes its content back.
        /// </summary>
        private bool _isDesign;

        /// <summary>
        /// 树上最后访问的结点，用于区分点击同一结点情况
        /// </summary>
        private TreeNode _lastVisitNode;

        /// <summary>
        /// Set when a template cell opens and cleared before it closes; invoking it reads the open
        /// cell's content and saves it under that info's Id. It stays null while the home page or
        /// nothing is shown, which is why callers use the null-conditional call.
        /// </summary>
        private XAction _saveCurrentOpenCellAction;

        /// <summary>
        /// Fetched from the bus in the Shown handler and handed to the proxy, which passes it as
        /// DbFileName on every query.
        /// </summary>
        private string _systemTemplateDbFilePath;

        #endregion 变量

        #region 窗体控件

        private Panel panel2;
        private MyTreeView InfoTreeView;
        private LinkLabel ReLoadLinkLabel;
        private ImageList TreeViewNodeImageList;
        private ContextMenuStrip Menu;
        private ToolStripMenuItem Menu_Copy;
        private System.ComponentModel.IContainer components = null;

        #endregion 窗体控件

        #region 初始化

        //创建窗口时
        public SystemTemplateForm(ICommandSender commandSender, IEventPublisher eventPublisher,
            ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            _log = logFactory.Create<SystemTemplateForm>();
            InitializeComponent();

            // The tree fills the panel but stays hidden until a bind completes; the reload link
            // stands in for it after a failure.
            InfoTreeView.Dock = DockStyle.Fill;
            InfoTreeView.Visible = false;
        }

        #endregion 初始化

        #region Bind

        //结构体赋值到树形菜单上
        private TreeNode MappingInfoNode(Info info)
        {
            // Name holds the info Id and Tag the Info itself; later code casts Tag back to Info,
            // so every node in this tree must carry one.
            TreeNode treeNode = new TreeNode();
            treeNode.Text = info.Name;
            treeNode.Name = info.Id;
            treeNode.Tag = info;
            SetInfoNodeImage(treeNode);

            return treeNode;
        }

        //设置图标
        private void SetInfoNodeImage(TreeNode node)
        {
            Info info = (Info)node.Tag;
            // Root infos, those with no ParentId, use the home icon whatever their InfoType; all
            // others use the InfoType enum name as the image key, so each InfoType shown needs a
            // matching key in TreeViewNodeImageList.
            if (string.IsNullOrEmpty(info.ParentId))
            {
                node.ImageKey = "home";
                node.SelectedImageKey = "home";
            }
            else
            {
                string infoType = info.InfoType.ToString();
                node.ImageKey = infoType;
                node.SelectedImageKey = infoType;
            }
        }

        //开始绑定
        private void Bind()
        {
            // The reset runs on the UI thread, while the rest of the bind runs inside the progress
            // task's work callback, which marshals every tree change back with Invoke.
            this.Invoke(() =>
            {
                InfoTreeView.Visible = false;
                InfoTreeView.Nodes.Clear();
                InfoTreeView.SetCurrentNode(null, false);
                ReLoadLinkLabel.Visible = false;
            });
            // Start receives a work callback and then three more. The success callback reveals the
            // tree and sets _loaded. The failure callback logs, shows the message and exposes the
            // reload link. The last callback exposes the reload link without a message.
            ProgressTaskForm.Start("加载系统模板", true, (progressReport, checkCancel, form) =>
           {
               // Reports -1 with the query label before any infos have been counted.
               progressReport(-1, "查询数据");
               var infos = _localTemplateDataProxy.GetInfos();

               var finishCount = 0;
               var taskCount = infos.Count;

               // Each (total, current) pair becomes a percentage; the callback returns false once
               // cancellation is requested, which stops the recursive binding.
               BindInfoToTreeView(infos, (total, current) =>
               {
                   progressReport(NumberUtils.GetPercentage(current, total), $"{finishCount}/{taskCount} 加载系统模板({current}/{total})");
                   if (checkCancel())
                   {
                       return false;
                   }

                   return true;
               });
           },
                form =>
                {
                    this.Invoke(() =>
                    {
                        InfoTreeView.Visible = true;
                        ReLoadLinkLabel.Visible = false;
                    });
                    // Only set on success, so a failed or abandoned bind is retried the next time
                    // the tab is shown or the reload link is clicked.
                    _loaded = true;
                },
                (exception, form) =>
                {
                    _log.Error(exception);
                    MessageBox.Show(form, exception.Message, "错误提示");
                    this.Invoke(() =>
                    {
                        InfoTreeView.Visible = false;
                        ReLoadLinkLabel.Visible = true;
                    });
                },
                form =>
                {
                    this.Invoke(() =>
                    {
                        InfoTreeView.Visible = false;
                        ReLoadLinkLabel.Visible = true;
                    });
                },
                _log, 500);
        }

        //表格绑定到树形菜单上
        private void BindInfoToTreeView(List<Info> infos,
            XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            // Roots are infos with an empty or null ParentId, ordered by SortNo then Name; each
            // root's whole subtree is bound depth-first before the next root is added.
            var rootInfos = infos.FindAll(m => string.IsNullOrEmpty(m.ParentId)).OrderBy(m => m.SortNo, true, m => m.Name, true);
            var infoAmount = infos.Count;
            // Integer division sets the report step. For example, 250 infos give 2, so progress
            // goes out every second node. Under 100 infos the step is 0, and since addAmount -
            // lastReportIndex is then always at least 0, every node reports.
            var percentOneAmount = infoAmount / 100;
            int addAmount = 0;
            int lastReportIndex = 0;
            XFunc<bool> addOneActionAndCheckContinue = () =>
            {
                // 进度展示时间间隔太快，也无法准备反馈进度，这里用于加快进度的更新及时性
                addAmount++;
                // The last counted node always reports, so the bar reaches its final value even
                // when the count is not a multiple of the step.
                if (addAmount >= infoAmount ||
                    addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(infoAmount, addAmount);
                }

                return true;
            };

            foreach (var info in rootInfos)
            {
                TreeNode node = null;
                // The node is created and added on the UI thread and captured in the local, so the
                // binding thread can recurse into it afterwards.
                this.Invoke(() =>
                {
                    node = MappingInfoNode(info);
                    InfoTreeView.Nodes.Add(node);
                });
                // A false return means the user cancelled; binding stops without expanding the
                // partly filled root.
                if (!addOneActionAndCheckContinue())
                {
                    return;
                }

                if (!BindChildTreeViewAndContinue(node, infos, addOneActionAndCheckContinue))
                {
                    return;
                }

                // Each root is expanded only after its whole subtree has been added.
                this.Invoke(() => { node.Expand(); });
            }
        }

        //绑定下一级树形菜单
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<Info> infos,
            XFunc<bool> addOneActionAndCheckContinue)
        {
            // info不需要排序，默认导入父节点都乱了，另外一个角度理解，排序也应该父子先绑定，导致父节点要花费多余的循环确定顺序，真不如多一些这样的无意义排序
            var parentNodeTag = (Info)parentNode.Tag;
            // Children are matched with CommonCompare on ParentId and ordered the same way as
            // roots, and each child's subtree is bound before its next sibling. The full list is
            // scanned once per bound node.
            var childInfos = infos.FindAll(m => m.ParentId.CommonCompare(parentNodeTag.Id)).OrderBy(m => m.SortNo, true, m => m.Name, true);
            foreach (var info in childInfos)
            {
                TreeNode node = null;
                this.Invoke(() =>
                {
                    node = MappingInfoNode(info);
                    parentNode.Nodes.Add(node);
                });

                if (!addOneActionAndCheckContinue())
                {
                    // False propagates up through every level of the recursion and ends the bind
                    // at once.
                    return false;
                }

                if (!BindChildTreeViewAndContinue(node, infos, addOneActionAndCheckContinue))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion Bind

        #region 树形菜单、点击事件

        private void SetInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            // The Invoke is skipped when the style is already set, avoiding a needless
            // cross-thread call.
            if (InfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(() => { InfoTreeView.CurrentNodeFontStyle = fontStyle; });
            }
        }

        //点击菜单列表，选中模板信息
        private void ShowNodeContent(TreeNode node)
        {
            // Recorded before showing, so the Enter handler can tell a refocus of the same node
            // from a move to a new one.
            _lastVisitNode = node;
            var info = (Info)node.Tag;
            var infoType = info.InfoType;
            // The home info opens the user home page instead of a cell; the current node is
            // underlined while that page shows and set back to regular before it hides.
            if (info.InfoType == InfoType.Home)
            {
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () =>
                    {
                        SetInfoTreeViewFontStyle(FontStyle.Underline);
                    },
                    BeforeHidePageAction = () =>
                    {
                        SetInfoTreeViewFontStyle(FontStyle.Regular);
                    }
                });
            }
            else
            {
                SetButtonEnableCommand openSetButtonCommand = new SetButtonEnableCommand();
                SetButtonEnableCommand closeSetButtonCommand = new SetButtonEnableCommand();
                // An empty action, so double clicks inside the cell do nothing here.
                XAction<AxCell, CellPosition> doubleClickAction = (cell, position) =>
                {
                };

                // Cell bytes are read through the proxy cache, which is what later lets
                // SaveInfoCellContent accept the same Id; computation is turned off for template
                // cells.
                _commandSender.Send(new ShowCellCommand()
                {
                    AllowCompute = false,
                    DoubleClickAction = doubleClickAction,
                    CellContentFunc = () => { return _localTemplateDataProxy.GetInfoCellContent(info.Id); },
                    AfterOpenCellAction = func =>
                    {
                        SetInfoTreeViewFontStyle(FontStyle.Underline);
                        _commandSender.Send(openSetButtonCommand);
                        // The saver captures this info's Id and the function returning the open
                        // cell, so a later call writes whatever the cell holds at that moment to
                        // the right record.
                        _saveCurrentOpenCellAction = () =>
                        {
                            var ax = func();
                            var content = ax.GetContent();
                            _localTemplateDataProxy.SaveInfoCellContent(info.Id, content);
                        };
                    },
                    BeforeCloseCellAction = func =>
                    {
                        // Clearing the saver first means no other path can save this cell after it
                        // closes; the design-mode save below then writes its final content once.
                        _saveCurrentOpenCellAction = null;
                        SetInfoTreeViewFontStyle(FontStyle.Regular);
                        _commandSender.Send(closeSetButtonCommand);
                        if (_isDesign)
                        {
                            var ax = func();
                            var content = ax.GetContent();
                            _localTemplateDataProxy.SaveInfoCellContent(info.Id, content);
                        }
                    },
                    GetEditCommand = cell =>
                    {
                        // Outside design mode, edits are refused and the user is told to press
                        // Design first; in design mode, returning null leaves the edit decision to
                        // whoever handles ShowCellCommand.
                        if (!_isDesign)
                        {
                            return new ShowCellCommand.EditCommand()
                            {
                                AllowChange = false,
                                NextAction = () =>
                                {
                                    MessageBox.Show(this, "修改模板表格，请先点击工具栏的“设计”！");
                                }
                            };
                        }
                        else
                        {
                            // 这里不设置，让上层处理，因为并不总是如此简单，还需要看权限是用处如何
                            return null;
                        }
                    }
                });
            }

            // Published for home and template nodes alike, after the show command has been sent.
            _eventPublisher.Publish(new ShowInfoEvent()
            {
                InfoId = info.Id,
                InfoName = info.Name,
                DateTime = DateTime.Now
            });
        }

        /// <summary>
        /// 右键菜单、快速复制 执行方法体
        /// </summary>
        private NodeType GetNodeType(InfoType infoType)
        {
            // Maps each InfoType listed to the copy manager's NodeType; any other value throws
            // ArgumentOutOfRangeException, which aborts the whole copy.
            switch (infoType)
            {
                case InfoType.XmMb: return NodeType.YuanTu;
                case InfoType.BqMb: return NodeType.BianQian;
                case InfoType.BagwMb: return NodeType.BaGuWen;
                case InfoType.Home: return NodeType.File;
                case InfoType.SzpdMb: return NodeType.SzpdBao;
                case InfoType.WeatherMb: return NodeType.Wu;
                case InfoType.LiMb: return NodeType.Li;
                case InfoType.ZiMb: return NodeType.Zi;
                case InfoType.XiangMb: return NodeType.Xiang;
                default: throw new ArgumentOutOfRangeException(nameof(infoType));
            }
        }

        /// <summary>
        /// 右键菜单、快速复制 执行方法体
        /// </summary>
        private NodeModel CreateCopyNode(TreeNode node)
        {
            var info = (Info)node.Tag;
            // MbUri is left null; the cell bytes come from the proxy cache, which loads them from
            // the database for nodes that were never opened.
            var nodeModel = new NodeModel()
            {
                Name = info.Name,
                FbfxId = info.FbfxId,
                MbUri = null,
                CellContent = _localTemplateDataProxy.GetInfoCellContent(info.Id),
                NodeType = GetNodeType(info.InfoType)
            };
            // Leaves keep Nodes as null rather than an empty list; branches are copied recursively
            // from the bound tree nodes, so the copy follows what the tree holds.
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
        /// 右键菜单、快速复制、递归绑定下级节点
        /// </summary>
        private void CopyNode(List<TreeNode> nodes)
        {
            // The selection is passed through TreeNodeUtils.DealWithSelectedNodes, and each entry
            // of the list it returns becomes one top-level NodeModel.
            nodes = TreeNodeUtils.DealWithSelectedNodes(nodes);

            var data = new List<NodeModel>();
            foreach (var node in nodes)
            {
                data.Add(CreateCopyNode(node));
            }
            var command = new CopyNodeCommand() { Nodes = data };
            _commandSender.Send(command);
        }
        #endregion 树形菜单、点击事件

        #region  重新加载点击事件

        private void ReLoadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reruns the full bind; the proxy's cached infos are reused unless an import has
            // cleared them.
            Bind();
        }

        #endregion 重新加载点击事件

        #region 窗体

        private void SystemTemplateForm_Shown(object sender, EventArgs e)
        {
            // The database path must be known before the proxy can be built, so everything that
            // reads _localTemplateDataProxy depends on this handler having run.
            _systemTemplateDbFilePath = _commandSender.SendAndGetResult(new GetSystemTemplateDbFilePathCommand(),
                m => m.ReturnDbFilePath);
            _localTemplateDataProxy = new LocalTemplateDataProxy(_commandSender, _eventPublisher, _logFactory, _systemTemplateDbFilePath);
        }
        private void SystemTemplateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The open cell is written back on close only in design mode, matching the close-cell
            // and design-exit paths.
            if (_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }
        }

        private void InfoTreeView_TreeNodeChanged(System.Windows.Forms.TreeNode node, EventArgs args)
        {
            if (node == null)
            {
                return;
            }

            // A double click does not reopen the node's content.
            if (InfoTreeView.NodeChangeMouseClicks == 2)
            {
                return;
            }

            // Keeps the tree's current node in step with the changed node before its content is
            // shown.
            if (InfoTreeView.CurrentNode != node)
            {
                InfoTreeView.SetCurrentNode(node, false);
            }

            ShowNodeContent(node);
            // 获取焦点后，Cell会获取焦点
            this.Invoke(() =>
            {
                if (!InfoTreeView.Focused)
                {
                    InfoTreeView.Focus();
                }
            });
        }

        private void InfoTreeView_Enter(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            // Entering the tree on the node already shown does nothing, so moving focus back from
            // the cell does not reopen the same template.
            if (node == _lastVisitNode)
            {
                return;
            }

            ShowNodeContent(node);
            // 获取焦点后，Cell会获取焦点
            this.Invoke(() =>
            {
                if (!InfoTreeView.Focused)
                {
                    InfoTreeView.Focus();
                }
            });
        }
        #endregion 窗体

        #region 右键菜单点击事件

        private void Menu_Copy_Click(object sender, EventArgs e)
        {
            var selectedNodes = InfoTreeView.SelectedNodes.Copy();
            if (!selectedNodes.HasLength())
            {
                return;
            }

            // A selection that contains any root node is rejected with a BizException before
            // anything is saved or copied.
            var any = selectedNodes.Any(m => m.Parent == null);
            if (any)
            {
                throw new BizException("根结点不允许复制");
            }

            // The save updates the proxy cache, and CreateCopyNode reads from that cache, so
            // unsaved edits in the open cell reach the copy.
            if (_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }
            CopyNode(selectedNodes);
        }

        #endregion 右键菜单点击事件

        #region 接口

        public void Handle(ImportDataCompletedEvent @event)
        {
            // Drops every cached info and cell so the next bind queries the database again; the
            // proxy is null if the form has not been shown yet.
            _localTemplateDataProxy?.Clear();
            // Invoke needs a window handle, so the tree is only cleared when one exists; _loaded
            // is reset either way.
            if (this.IsHandleCreated)
            {
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = false;
                    InfoTreeView.Nodes.Clear();
                    ReLoadLinkLabel.Visible = true;
                });
            }

            _loaded = false;
        }

        public void Handle(RightTabChangeEvent @event)
        {
            // Every tab change updates visibility, but binding starts only when this page becomes
            // visible with nothing loaded, so switching tabs back and forth does not rebind.
            _formIsShow = @event.VisiblePage == RightTabChangeEvent.Page.SystemTemplate;
            if (_formIsShow && !_loaded)
            {
                Bind();
            }
        }

        public void Handle(DesignStatusChangeEvent @event)
        {
            _isDesign = @event.DesignStatus;
            // Leaving design mode saves the open cell, if there is one; entering design mode saves
            // nothing.
            if (!_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }
        }

        #endregion 接口

        #region 窗体控件初始化

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemTemplateForm));
            this.panel2 = new System.Windows.Forms.Panel();
            this.ReLoadLinkLabel = new System.Windows.Forms.LinkLabel();
            this.InfoTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel2.SuspendLayout();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ReLoadLinkLabel);
            this.panel2.Controls.Add(this.InfoTreeView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(520, 419);
            this.panel2.TabIndex = 3;
            // 
            // ReLoadLinkLabel
            // 
            this.ReLoadLinkLabel.Location = new System.Drawing.Point(211, 203);
            this.ReLoadLinkLabel.Name = "ReLoadLinkLabel";
            this.ReLoadLinkLabel.Size = new System.Drawing.Size(98, 12);
            this.ReLoadLinkLabel.TabIndex = 10;
            this.ReLoadLinkLabel.TabStop = true;
            this.ReLoadLinkLabel.Text = "重新加载模板";
            this.ReLoadLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ReLoadLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ReLoadLinkLabel_LinkClicked);
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.AllowDrop = true;
            this.InfoTreeView.ContextMenuStrip = this.Menu;
            this.InfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.InfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.InfoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.ImageIndex = 0;
            this.InfoTreeView.ImageList = this.TreeViewNodeImageList;
            this.InfoTreeView.Location = new System.Drawing.Point(64, 46);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new System.Drawing.Size(231, 81);
            this.InfoTreeView.TabIndex = 3;
            this.InfoTreeView.TreeNodeChanged += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.InfoTreeView_TreeNodeChanged);
            this.InfoTreeView.Enter += new System.EventHandler(this.InfoTreeView_Enter);
            // 
            // Menu
            // 
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Copy});
            this.Menu.Name = "ProjectContextMenuStrip";
            this.Menu.Size = new System.Drawing.Size(153, 48);
            // 
            // Menu_Copy
            // 
            this.Menu_Copy.Name = "Menu_Copy";
            this.Menu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.Menu_Copy.Size = new System.Drawing.Size(152, 22);
            this.Menu_Copy.Text = "复制";
            this.Menu_Copy.Click += new System.EventHandler(this.Menu_Copy_Click);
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
            // SystemTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 419);
            this.Controls.Add(this.panel2);
            this.Name = "SystemTemplateForm";
            this.Text = "SystemTemplateForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemTemplateForm_FormClosing);
            this.Shown += new System.EventHandler(this.SystemTemplateForm_Shown);
            this.panel2.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion 组件设计器生成的代码

        #endregion 窗体控件初始化

        #region 帮助方法
        /// <summary>
        /// Per-form cache over the template database. The info list and its Id and URI lookups load
        /// on first use, and each cell's bytes load on first request. Clear drops all of it.
        /// </summary>
        private class LocalTemplateDataProxy
        {
            private ICommandSender _commandSender { get; }
            private IEventPublisher _eventPublisher { get; }
            private ILogFactory _logFactory { get; }

            private Dictionary<string, Info> _infosById = new Dictionary<string, Info>();
            private Dictionary<string, Info> _infosByUri = new Dictionary<string, Info>();
            private Dictionary<string, byte[]> _infoCellContents = new Dictionary<string, byte[]>();
            private List<Info> _infos;
            private string _systemTemplateDbFilePath;

            public LocalTemplateDataProxy(ICommandSender commandSender, IEventPublisher eventPublisher,
                ILogFactory logFactory,
                string systemTemplateDbFilePath)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _logFactory = logFactory;
                _systemTemplateDbFilePath = systemTemplateDbFilePath;
            }

            /// <summary>
            /// 数据源变化
            /// </summary>
            public void Clear()
            {
                _infos = null;
                _infosById.Clear();
                _infosByUri.Clear();
                _infoCellContents.Clear();
            }

            /// <summary>
            /// Runs the query once until Clear resets _infos; a null result becomes an empty list,
            /// so an empty database binds as no nodes rather than failing.
            /// </summary>
            private void LoadIfNot()
            {
                if (_infos == null)
                {
                    _infos = _commandSender.SendAndGetResult(new QueryAllInfosCommand()
                    {
                        DbFileName = _systemTemplateDbFilePath
                    }, m => m.ReturnInfos) ?? new List<Info>();
                    foreach (var info in _infos)
                    {
                        // Add throws on a repeated Id, while the URI map keeps only the first info
                        // seen for each InfoUri; Dictionary also rejects null keys, so Id and
                        // InfoUri must both be set.
                        _infosById.Add(info.Id, info);
                        if (!_infosByUri.ContainsKey(info.InfoUri))
                        {
                            _infosByUri.Add(info.InfoUri, info);
                        }
                    }
                }
            }

            public List<Info> GetInfos()
            {
                LoadIfNot();
                return _infos;
            }

            /// <summary>
            /// Returns null for an unknown Id instead of throwing.
            /// </summary>
            public Info GetInfo(string id)
            {
                LoadIfNot();
                if (_infosById.ContainsKey(id))
                {
                    return _infosById[id];
                }

                return null;
            }

            public Info GetInfoByUri(string uri)
            {
                LoadIfNot();
                if (_infosByUri.ContainsKey(uri))
                {
                    return _infosByUri[uri];
                }

                return null;
            }

            /// <summary>
            /// Works without LoadIfNot; each Id's bytes are fetched once and cached, including a
            /// null result, and later calls return the cached value.
            /// </summary>
            public byte[] GetInfoCellContent(string infoId)
            {
                if (!_infoCellContents.ContainsKey(infoId))
                {
                    var content = _commandSender.SendAndGetResult(new GetInfoCellCommand()
                    {
                        InfoId = infoId,
                        DbFileName = _systemTemplateDbFilePath
                    }, m => m.ReturnCellContent);
                    _infoCellContents.Add(infoId, content);
                }

                return _infoCellContents[infoId];
            }

            /// <summary>
            /// 数据库持久层用于缓存未处理
            /// </summary>
            public void SaveInfoCellContent(string infoId, byte[] bytes)
            {
                // 没操作过的表格就不保存了
                if (_infoCellContents.ContainsKey(infoId))
                {
                    // Only Ids already read through GetInfoCellContent are saved. The update
                    // command is sent and the cache entry replaced, so later reads and copies see
                    // the new bytes. An uncached Id throws InvalidOperationException; the
                    // cell-open path meets this rule because CellContentFunc reads through the
                    // cache.
                    _commandSender.Send(new UpdateInfoCellCommand()
                    {
                        DbFileName = _systemTemplateDbFilePath,
                        InfoId = infoId,
                        CellContent = bytes
                    });
                    _infoCellContents[infoId] = bytes;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        #endregion 帮助方法
    }
}
