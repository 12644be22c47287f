using System.Drawing;
using System.Windows.Forms;
using NY.Common.Extensions;
using NY.Common.WinForm.UserControls;

namespace FENSATRA.App.v2.Forms
{
    public partial class TemplateForm : Form,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.LoadTemplateCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.ShowSwitchFormCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.UpgradeCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.ShowTemplateManagerCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.ShowNodeByUriCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.ShowAddInRelationCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.ShowEditRelationCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.ShowCreateRelationCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.DeleteCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.FindInfoByUriCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.FindInfoByPathCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetLiesByUriCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetUserLiByIdCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetUserLiesByUriCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetInfosCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetPathDataForInfoCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetPathDataForLiCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetPathDataForLi2Command>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.GetPathDataForUserLiCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.CheckNeedUpgradeCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.SearchCommand>,
        NY.Common.Bus.ICommandHandler<WELMEREL.AppContract.Commands.TemplateManager.AppendUserLiCommand>,
        NY.Common.Bus.IEventHandler<WELMEREL.AppContract.Events.TemplateManager.LoadTemplateCompletedEvent>,
        NY.Common.Bus.IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ClearTemplateTreeViewEvent>,
        NY.Common.Bus.IEventHandler<WELMEREL.AppContract.Events.MainManager.DesignStatusChangeEvent>,
        NY.Common.Bus.IEventHandler<WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent>,
        NY.Common.Bus.IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent>,
        NY.Common.Bus.IEventHandler<WELMEREL.AppContract.Events.MainManager.RightTabChangeEvent>
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateForm));
            this.InfoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Relation = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_AddToProjectExample = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_PasteAsLi = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.LiMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LiMenu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu_AddToProjectExample = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu_Sp1 = new System.Windows.Forms.ToolStripSeparator();
            this.LiMenu_DeleteUserLi = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu_Relation = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SplitContainer1 = new NY.Common.WinForm.UserControls.SplitContainer();
            this.ReLoadLinkLabel = new System.Windows.Forms.LinkLabel();
            this.InfoTreeView = new MyTreeView();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.ToolOfTitle = new System.Windows.Forms.ToolStripLabel();
            this.ToolOfRefresh = new System.Windows.Forms.ToolStripButton();
            this.ToolOfSwitch = new System.Windows.Forms.ToolStripButton();
            this.ToolExpand = new System.Windows.Forms.ToolStripButton();
            this.ToolCollapse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Tool_Manager = new System.Windows.Forms.ToolStripButton();
            this.Tool_Import = new System.Windows.Forms.ToolStripButton();
            this.SubTab = new System.Windows.Forms.TabControl();
            this.SubTabPage1 = new System.Windows.Forms.TabPage();
            this.UserMbLiTreeView = new MyTreeView();
            this.UserMbLiMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.UserMbLiMenu_Relation = new System.Windows.Forms.ToolStripMenuItem();
            this.LiTreeView = new MyTreeView();
            this.LiMenu_RenameUserLi = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu.SuspendLayout();
            this.LiMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            this.SubTab.SuspendLayout();
            this.SubTabPage1.SuspendLayout();
            this.UserMbLiMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoMenu
            // 
            this.InfoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Add,
            this.Menu_Relation,
            this.Menu_AddToProjectExample,
            this.Menu_PasteAsLi,
            this.Menu_Separator1,
            this.Menu_Property});
            this.InfoMenu.Name = "ProjectContextMenuStrip";
            this.InfoMenu.Size = new System.Drawing.Size(185, 120);
            this.InfoMenu.Opening += new System.ComponentModel.CancelEventHandler(this.InfoMenu_Opening);
            // 
            // Menu_Add
            // 
            this.Menu_Add.Name = "Menu_Add";
            this.Menu_Add.Size = new System.Drawing.Size(184, 22);
            this.Menu_Add.Text = "快增加";
            this.Menu_Add.Click += new System.EventHandler(this.InfoMenu_Add_Click);
            // 
            // Menu_Relation
            // 
            this.Menu_Relation.Name = "Menu_Relation";
            this.Menu_Relation.Size = new System.Drawing.Size(184, 22);
            this.Menu_Relation.Text = "添加关联";
            this.Menu_Relation.Click += new System.EventHandler(this.Menu_Relation_Click);
            // 
            // Menu_AddToProjectExample
            // 
            this.Menu_AddToProjectExample.Name = "Menu_AddToProjectExample";
            this.Menu_AddToProjectExample.Size = new System.Drawing.Size(184, 22);
            this.Menu_AddToProjectExample.Text = "增加至工程实例";
            this.Menu_AddToProjectExample.Click += new System.EventHandler(this.Menu_AddToProjectExample_Click);
            // 
            // Menu_PasteAsLi
            // 
            this.Menu_PasteAsLi.Name = "Menu_PasteAsLi";
            this.Menu_PasteAsLi.Size = new System.Drawing.Size(184, 22);
            this.Menu_PasteAsLi.Text = "粘贴为该表格的示例";
            this.Menu_PasteAsLi.Click += new System.EventHandler(this.Menu_PasteAsLi_Click);
            // 
            // Menu_Separator1
            // 
            this.Menu_Separator1.Name = "Menu_Separator1";
            this.Menu_Separator1.Size = new System.Drawing.Size(181, 6);
            // 
            // Menu_Property
            // 
            this.Menu_Property.Name = "Menu_Property";
            this.Menu_Property.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.Menu_Property.Size = new System.Drawing.Size(184, 22);
            this.Menu_Property.Text = "属性";
            this.Menu_Property.Click += new System.EventHandler(this.Menu_Property_Click);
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
            // LiMenu
            // 
            this.LiMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LiMenu_Add,
            this.LiMenu_AddToProjectExample,
            this.LiMenu_Sp1,
            this.LiMenu_RenameUserLi,
            this.LiMenu_DeleteUserLi,
            this.LiMenu_Relation});
            this.LiMenu.Name = "ProjectContextMenuStrip";
            this.LiMenu.Size = new System.Drawing.Size(161, 120);
            this.LiMenu.Opening += new System.ComponentModel.CancelEventHandler(this.LiMenu_Opening);
            // 
            // LiMenu_Add
            // 
            this.LiMenu_Add.Name = "LiMenu_Add";
            this.LiMenu_Add.Size = new System.Drawing.Size(160, 22);
            this.LiMenu_Add.Text = "快增加";
            this.LiMenu_Add.Click += new System.EventHandler(this.LiMenu_Add_Click);
            // 
            // LiMenu_AddToProjectExample
            // 
            this.LiMenu_AddToProjectExample.Name = "LiMenu_AddToProjectExample";
            this.LiMenu_AddToProjectExample.Size = new System.Drawing.Size(160, 22);
            this.LiMenu_AddToProjectExample.Text = "增加至工程实例";
            this.LiMenu_AddToProjectExample.Click += new System.EventHandler(this.LiMenu_AddToProjectExample_Click);
            // 
            // LiMenu_Sp1
            // 
            this.LiMenu_Sp1.Name = "LiMenu_Sp1";
            this.LiMenu_Sp1.Size = new System.Drawing.Size(157, 6);
            this.LiMenu_Sp1.Click += new System.EventHandler(this.LiMenu_RenameUserLi_Click);
            // 
            // LiMenu_DeleteUserLi
            // 
            this.LiMenu_DeleteUserLi.Name = "LiMenu_DeleteUserLi";
            this.LiMenu_DeleteUserLi.Size = new System.Drawing.Size(160, 22);
            this.LiMenu_DeleteUserLi.Text = "删除";
            this.LiMenu_DeleteUserLi.Click += new System.EventHandler(this.LiMenu_DeleteUserLi_Click);
            // 
            // LiMenu_Relation
            // 
            this.LiMenu_Relation.Name = "LiMenu_Relation";
            this.LiMenu_Relation.Size = new System.Drawing.Size(160, 22);
            this.LiMenu_Relation.Text = "添加关联";
            this.LiMenu_Relation.Click += new System.EventHandler(this.LiMenu_Relation_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SplitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(918, 410);
            this.panel2.TabIndex = 8;
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.ButtonBackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.SplitContainer1.ButtonHoverBackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.SplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.MenuHighlight;
            this.SplitContainer1.ButtonSize = 80;
            this.SplitContainer1.ButtonTextColor = System.Drawing.Color.Black;
            this.SplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitContainer1.IsCollapse = false;
            this.SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer1.Name = "SplitContainer1";
            this.SplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer1.Panel1
            // 
            this.SplitContainer1.Panel1.Controls.Add(this.ReLoadLinkLabel);
            this.SplitContainer1.Panel1.Controls.Add(this.InfoTreeView);
            this.SplitContainer1.Panel1.Controls.Add(this.Panel1);
            // 
            // SplitContainer1.Panel2
            // 
            this.SplitContainer1.Panel2.Controls.Add(this.SubTab);
            this.SplitContainer1.Size = new System.Drawing.Size(918, 410);
            this.SplitContainer1.SplitterDistance = 144;
            this.SplitContainer1.SplitterType = SplitContainerType.Vertical;
            this.SplitContainer1.SplitterWidth = 10;
            this.SplitContainer1.TabIndex = 7;
            this.SplitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // ReLoadLinkLabel
            // 
            this.ReLoadLinkLabel.Location = new System.Drawing.Point(170, 75);
            this.ReLoadLinkLabel.Name = "ReLoadLinkLabel";
            this.ReLoadLinkLabel.Size = new System.Drawing.Size(98, 12);
            this.ReLoadLinkLabel.TabIndex = 9;
            this.ReLoadLinkLabel.TabStop = true;
            this.ReLoadLinkLabel.Text = "加载模板";
            this.ReLoadLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ReLoadLinkLabel.Click += new System.EventHandler(this.ReLoadLinkLabel_Click);
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.ContextMenuStrip = this.InfoMenu;
            this.InfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.InfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.InfoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.ImageIndex = 0;
            this.InfoTreeView.ImageList = this.TreeViewNodeImageList;
            this.InfoTreeView.Location = new System.Drawing.Point(29, 55);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new System.Drawing.Size(102, 54);
            this.InfoTreeView.TabIndex = 8;
            this.InfoTreeView.TreeNodeDoubleClick += new MyTreeView.TreeNodeDoubleClickHandle(this.InfoTreeView_TreeNodeDoubleClick);
            this.InfoTreeView.TreeNodeChanged += new MyTreeView.TreeNodeChangedHandle(this.InfoTreeView_TreeNodeChanged);
            this.InfoTreeView.Enter += new System.EventHandler(this.InfoTreeView_Enter);
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.Tool);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(918, 30);
            this.Panel1.TabIndex = 3;
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.Color.Transparent;
            this.Tool.Dock = System.Windows.Forms.DockStyle.None;
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolOfTitle,
            this.ToolOfRefresh,
            this.ToolOfSwitch,
            this.ToolExpand,
            this.ToolCollapse,
            this.toolStripSeparator1,
            this.Tool_Manager,
            this.Tool_Import});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(322, 27);
            this.Tool.TabIndex = 2;
            this.Tool.Text = "toolStrip1";
            // 
            // ToolOfTitle
            // 
            this.ToolOfTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold);
            this.ToolOfTitle.Name = "ToolOfTitle";
            this.ToolOfTitle.Size = new System.Drawing.Size(65, 24);
            this.ToolOfTitle.Text = "福建房建";
            // 
            // ToolOfRefresh
            // 
            this.ToolOfRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolOfRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolOfRefresh.Name = "ToolOfRefresh";
            this.ToolOfRefresh.Size = new System.Drawing.Size(36, 24);
            this.ToolOfRefresh.Text = "更新";
            this.ToolOfRefresh.ToolTipText = "更新模板";
            this.ToolOfRefresh.Click += new System.EventHandler(this.ToolOfRefresh_Click);
            // 
            // ToolOfSwitch
            // 
            this.ToolOfSwitch.Image = global::FENSATRA.App.Properties.Resources.Switch_User;
            this.ToolOfSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolOfSwitch.Name = "ToolOfSwitch";
            this.ToolOfSwitch.Size = new System.Drawing.Size(56, 24);
            this.ToolOfSwitch.Text = "切换";
            this.ToolOfSwitch.ToolTipText = "切换省份专业";
            this.ToolOfSwitch.Click += new System.EventHandler(this.ToolOfSwitch_Click);
            // 
            // ToolExpand
            // 
            this.ToolExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolExpand.Image = global::FENSATRA.App.Properties.Resources.expand_alt_blue;
            this.ToolExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolExpand.Name = "ToolExpand";
            this.ToolExpand.Size = new System.Drawing.Size(24, 24);
            this.ToolExpand.Text = "展开";
            this.ToolExpand.ToolTipText = "展开下级所有节点";
            this.ToolExpand.Click += new System.EventHandler(this.ToolExpand_Click);
            // 
            // ToolCollapse
            // 
            this.ToolCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolCollapse.Image = global::FENSATRA.App.Properties.Resources.collapse_alt_blue;
            this.ToolCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolCollapse.Name = "ToolCollapse";
            this.ToolCollapse.Size = new System.Drawing.Size(24, 24);
            this.ToolCollapse.Text = "折叠";
            this.ToolCollapse.ToolTipText = "折叠所有节点";
            this.ToolCollapse.Click += new System.EventHandler(this.ToolCollapse_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // Tool_Manager
            // 
            this.Tool_Manager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_Manager.Image = ((System.Drawing.Image)(resources.GetObject("Tool_Manager.Image")));
            this.Tool_Manager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Manager.Name = "Tool_Manager";
            this.Tool_Manager.Size = new System.Drawing.Size(36, 24);
            this.Tool_Manager.Text = "管理";
            this.Tool_Manager.ToolTipText = "模板管理";
            this.Tool_Manager.Click += new System.EventHandler(this.Tool_Manager_Click);
            // 
            // Tool_Import
            // 
            this.Tool_Import.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_Import.Image = ((System.Drawing.Image)(resources.GetObject("Tool_Import.Image")));
            this.Tool_Import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Import.Name = "Tool_Import";
            this.Tool_Import.Size = new System.Drawing.Size(72, 24);
            this.Tool_Import.Text = "导入模板包";
            this.Tool_Import.Click += new System.EventHandler(this.Tool_Import_Click);
            // 
            // SubTab
            // 
            this.SubTab.Controls.Add(this.SubTabPage1);
            this.SubTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SubTab.Location = new System.Drawing.Point(0, 0);
            this.SubTab.Name = "SubTab";
            this.SubTab.SelectedIndex = 0;
            this.SubTab.Size = new System.Drawing.Size(918, 256);
            this.SubTab.TabIndex = 8;
            // 
            // SubTabPage1
            // 
            this.SubTabPage1.Controls.Add(this.UserMbLiTreeView);
            this.SubTabPage1.Controls.Add(this.LiTreeView);
            this.SubTabPage1.Location = new System.Drawing.Point(4, 22);
            this.SubTabPage1.Name = "SubTabPage1";
            this.SubTabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.SubTabPage1.Size = new System.Drawing.Size(910, 230);
            this.SubTabPage1.TabIndex = 0;
            this.SubTabPage1.Text = "示例";
            this.SubTabPage1.UseVisualStyleBackColor = true;
            // 
            // UserMbLiTreeView
            // 
            this.UserMbLiTreeView.ContextMenuStrip = this.UserMbLiMenu;
            this.UserMbLiTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.UserMbLiTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.UserMbLiTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.UserMbLiTreeView.HideSelection = false;
            this.UserMbLiTreeView.ImageIndex = 0;
            this.UserMbLiTreeView.ImageList = this.TreeViewNodeImageList;
            this.UserMbLiTreeView.Location = new System.Drawing.Point(367, 41);
            this.UserMbLiTreeView.Name = "UserMbLiTreeView";
            this.UserMbLiTreeView.SelectedImageIndex = 0;
            this.UserMbLiTreeView.Size = new System.Drawing.Size(177, 107);
            this.UserMbLiTreeView.TabIndex = 9;
            this.UserMbLiTreeView.TreeNodeDoubleClick += new MyTreeView.TreeNodeDoubleClickHandle(this.UserMbLiTreeView_TreeNodeDoubleClick);
            // 
            // UserMbLiMenu
            // 
            this.UserMbLiMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserMbLiMenu_Relation});
            this.UserMbLiMenu.Name = "ProjectContextMenuStrip";
            this.UserMbLiMenu.Size = new System.Drawing.Size(125, 26);
            // 
            // UserMbLiMenu_Relation
            // 
            this.UserMbLiMenu_Relation.Name = "UserMbLiMenu_Relation";
            this.UserMbLiMenu_Relation.Size = new System.Drawing.Size(124, 22);
            this.UserMbLiMenu_Relation.Text = "添加关联";
            this.UserMbLiMenu_Relation.Click += new System.EventHandler(this.UserMbLiMenu_Relation_Click);
            // 
            // LiTreeView
            // 
            this.LiTreeView.ContextMenuStrip = this.LiMenu;
            this.LiTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.LiTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.LiTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.LiTreeView.HideSelection = false;
            this.LiTreeView.ImageIndex = 0;
            this.LiTreeView.ImageList = this.TreeViewNodeImageList;
            this.LiTreeView.Location = new System.Drawing.Point(70, 39);
            this.LiTreeView.Name = "LiTreeView";
            this.LiTreeView.SelectedImageIndex = 0;
            this.LiTreeView.Size = new System.Drawing.Size(177, 107);
            this.LiTreeView.TabIndex = 8;
            this.LiTreeView.TreeNodeDoubleClick += new MyTreeView.TreeNodeDoubleClickHandle(this.LiTreeView_TreeNodeDoubleClick);
            this.LiTreeView.TreeNodeChanged += new MyTreeView.TreeNodeChangedHandle(this.LiTreeView_TreeNodeChanged);
            this.LiTreeView.Enter += new System.EventHandler(this.LiTreeView_Enter);
            // 
            // LiMenu_RenameUserLi
            // 
            this.LiMenu_RenameUserLi.Name = "LiMenu_RenameUserLi";
            this.LiMenu_RenameUserLi.Size = new System.Drawing.Size(160, 22);
            this.LiMenu_RenameUserLi.Text = "重命名";
            this.LiMenu_RenameUserLi.Click += new System.EventHandler(this.LiMenu_RenameUserLi_Click);
            // 
            // TemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 410);
            this.Controls.Add(this.panel2);
            this.Name = "TemplateForm";
            this.Text = "TemplateForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateForm_FormClosing);
            this.Shown += new System.EventHandler(this.TemplateForm_Shown);
            this.InfoMenu.ResumeLayout(false);
            this.LiMenu.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            this.SplitContainer1.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.SubTab.ResumeLayout(false);
            this.SubTabPage1.ResumeLayout(false);
            this.UserMbLiMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void ClearLiTreeView()
        {
            LiTreeView.Nodes.Clear();
        }

        private TreeNode AddOfficialLiFolderNode()
        {
            var node = MappingLiFolderNode("官方示例").AddTo(LiTreeView);
            return node;
        }

        private TreeNode AddUserLiFolderNode()
        {
            var node = MappingLiFolderNode("个人示例").AddTo(LiTreeView);
            return node;
        }

        private class OnlineTemplateInfo
        {
            public string Code { get; set; }
            public string Title { get; set; }
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }

            public int Version { get; set; }

            public int SortNo { get; set; }
            public string DownloadUrl { get; set; }
        }
    }
}
