using NY.Common.WinForm.UserControls;
using System.Windows.Forms;
using System.Drawing;

namespace FENSATRA.App.v2.Forms
{
    partial class UserTemplateForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserTemplateForm));
            this.InfoMenu_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_Export_Excel = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_Export_PDF = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectMenuOfSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.InfoMenu_EditNode = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.InfoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_Root_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Root_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Root_AddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Root_AddTable = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Root_ImportTables = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_FastAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.InfoMenu_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_PasteAsLi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.InfoMenu_AddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_AddFolder_SameLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_AddFolder_Children = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_AddTable = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectMenuOfSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.InfoMenu_ImportTable = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenu_ImportTables = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LiMenu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu_Separator11 = new System.Windows.Forms.ToolStripSeparator();
            this.LiMenu_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu_DeleteUserLi = new System.Windows.Forms.ToolStripMenuItem();
            this.LiMenu_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LiMenu_RenameUserLi = new System.Windows.Forms.ToolStripMenuItem();
            this.SplitContainer1 = new NY.Common.WinForm.UserControls.SplitContainer();
            this.InfoTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.ToolMoveLeft = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveUp = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveDown = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveRight = new System.Windows.Forms.ToolStripButton();
            this.ToolExpand = new System.Windows.Forms.ToolStripButton();
            this.ToolCollapse = new System.Windows.Forms.ToolStripButton();
            this.SubTab = new System.Windows.Forms.TabControl();
            this.SubTabPage1 = new System.Windows.Forms.TabPage();
            this.LiTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.InfoMenu.SuspendLayout();
            this.LiMenu.SuspendLayout();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            this.SubTab.SuspendLayout();
            this.SubTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoMenu_Export
            // 
            this.InfoMenu_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InfoMenu_Export_Excel,
            this.InfoMenu_Export_PDF});
            this.InfoMenu_Export.Name = "InfoMenu_Export";
            this.InfoMenu_Export.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_Export.Text = "导出表格";
            // 
            // InfoMenu_Export_Excel
            // 
            this.InfoMenu_Export_Excel.Name = "InfoMenu_Export_Excel";
            this.InfoMenu_Export_Excel.Size = new System.Drawing.Size(129, 22);
            this.InfoMenu_Export_Excel.Text = "导出Excel";
            this.InfoMenu_Export_Excel.Click += new System.EventHandler(this.InfoMenu_Export_Excel_Click);
            // 
            // InfoMenu_Export_PDF
            // 
            this.InfoMenu_Export_PDF.Name = "InfoMenu_Export_PDF";
            this.InfoMenu_Export_PDF.Size = new System.Drawing.Size(129, 22);
            this.InfoMenu_Export_PDF.Text = "导出PDF";
            this.InfoMenu_Export_PDF.Click += new System.EventHandler(this.InfoMenu_Export_PDF_Click);
            // 
            // ProjectMenuOfSeparator5
            // 
            this.ProjectMenuOfSeparator5.Name = "ProjectMenuOfSeparator5";
            this.ProjectMenuOfSeparator5.Size = new System.Drawing.Size(181, 6);
            // 
            // InfoMenu_EditNode
            // 
            this.InfoMenu_EditNode.Name = "InfoMenu_EditNode";
            this.InfoMenu_EditNode.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.InfoMenu_EditNode.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_EditNode.Text = "属性(重命名)";
            this.InfoMenu_EditNode.Click += new System.EventHandler(this.InfoMenu_EditNode_Click);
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
            this.TreeViewNodeImageList.Images.SetKeyName(12, "otherFile_pdf");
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
            this.TreeViewNodeImageList.Images.SetKeyName(32, "bao");
            // 
            // InfoMenu
            // 
            this.InfoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Root_Paste,
            this.Menu_Root_Separator2,
            this.Menu_Root_AddFolder,
            this.Menu_Root_AddTable,
            this.Menu_Root_ImportTables,
            this.InfoMenu_FastAdd,
            this.toolStripSeparator1,
            this.InfoMenu_Copy,
            this.InfoMenu_Cut,
            this.InfoMenu_Paste,
            this.InfoMenu_PasteAsLi,
            this.toolStripSeparator2,
            this.InfoMenu_AddFolder,
            this.InfoMenu_AddTable,
            this.InfoMenu_Delete,
            this.ProjectMenuOfSeparator4,
            this.InfoMenu_ImportTable,
            this.InfoMenu_ImportTables,
            this.InfoMenu_Export,
            this.ProjectMenuOfSeparator5,
            this.InfoMenu_EditNode});
            this.InfoMenu.Name = "ProjectContextMenuStrip";
            this.InfoMenu.Size = new System.Drawing.Size(185, 408);
            this.InfoMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.InfoMenu_Closed);
            this.InfoMenu.Opening += new System.ComponentModel.CancelEventHandler(this.InfoMenu_Opening);
            // 
            // Menu_Root_Paste
            // 
            this.Menu_Root_Paste.Name = "Menu_Root_Paste";
            this.Menu_Root_Paste.Size = new System.Drawing.Size(184, 22);
            this.Menu_Root_Paste.Text = "粘贴";
            this.Menu_Root_Paste.Click += new System.EventHandler(this.Menu_Root_Paste_Click);
            // 
            // Menu_Root_Separator2
            // 
            this.Menu_Root_Separator2.Name = "Menu_Root_Separator2";
            this.Menu_Root_Separator2.Size = new System.Drawing.Size(181, 6);
            // 
            // Menu_Root_AddFolder
            // 
            this.Menu_Root_AddFolder.Name = "Menu_Root_AddFolder";
            this.Menu_Root_AddFolder.Size = new System.Drawing.Size(184, 22);
            this.Menu_Root_AddFolder.Text = "新建文件夹";
            this.Menu_Root_AddFolder.Click += new System.EventHandler(this.Menu_Root_AddFolder_Click);
            // 
            // Menu_Root_AddTable
            // 
            this.Menu_Root_AddTable.Name = "Menu_Root_AddTable";
            this.Menu_Root_AddTable.Size = new System.Drawing.Size(184, 22);
            this.Menu_Root_AddTable.Text = "新建表格";
            this.Menu_Root_AddTable.Click += new System.EventHandler(this.Menu_Root_AddTable_Click);
            // 
            // Menu_Root_ImportTables
            // 
            this.Menu_Root_ImportTables.Name = "Menu_Root_ImportTables";
            this.Menu_Root_ImportTables.Size = new System.Drawing.Size(184, 22);
            this.Menu_Root_ImportTables.Text = "批量导入Excel";
            this.Menu_Root_ImportTables.Click += new System.EventHandler(this.Menu_Root_ImportTables_Click);
            // 
            // InfoMenu_FastAdd
            // 
            this.InfoMenu_FastAdd.Name = "InfoMenu_FastAdd";
            this.InfoMenu_FastAdd.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_FastAdd.Text = "快增加";
            this.InfoMenu_FastAdd.Click += new System.EventHandler(this.InfoMenu_FastAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // InfoMenu_Copy
            // 
            this.InfoMenu_Copy.Name = "InfoMenu_Copy";
            this.InfoMenu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.InfoMenu_Copy.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_Copy.Text = "复制";
            this.InfoMenu_Copy.Click += new System.EventHandler(this.InfoMenu_Copy_Click);
            // 
            // InfoMenu_Cut
            // 
            this.InfoMenu_Cut.Name = "InfoMenu_Cut";
            this.InfoMenu_Cut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.InfoMenu_Cut.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_Cut.Text = "剪切";
            this.InfoMenu_Cut.Click += new System.EventHandler(this.InfoMenu_Cut_Click);
            // 
            // InfoMenu_Paste
            // 
            this.InfoMenu_Paste.Name = "InfoMenu_Paste";
            this.InfoMenu_Paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.InfoMenu_Paste.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_Paste.Text = "粘贴";
            this.InfoMenu_Paste.Click += new System.EventHandler(this.InfoMenu_Paste_Click);
            // 
            // InfoMenu_PasteAsLi
            // 
            this.InfoMenu_PasteAsLi.Name = "InfoMenu_PasteAsLi";
            this.InfoMenu_PasteAsLi.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_PasteAsLi.Text = "粘贴为该表格的示例";
            this.InfoMenu_PasteAsLi.Click += new System.EventHandler(this.InfoMenu_PasteAsLi_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // InfoMenu_AddFolder
            // 
            this.InfoMenu_AddFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InfoMenu_AddFolder_SameLevel,
            this.InfoMenu_AddFolder_Children});
            this.InfoMenu_AddFolder.Name = "InfoMenu_AddFolder";
            this.InfoMenu_AddFolder.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_AddFolder.Text = "新建文件夹";
            // 
            // InfoMenu_AddFolder_SameLevel
            // 
            this.InfoMenu_AddFolder_SameLevel.Name = "InfoMenu_AddFolder_SameLevel";
            this.InfoMenu_AddFolder_SameLevel.Size = new System.Drawing.Size(124, 22);
            this.InfoMenu_AddFolder_SameLevel.Text = "同级新建";
            this.InfoMenu_AddFolder_SameLevel.Click += new System.EventHandler(this.InfoMenu_AddFolder_SameLevel_Click);
            // 
            // InfoMenu_AddFolder_Children
            // 
            this.InfoMenu_AddFolder_Children.Name = "InfoMenu_AddFolder_Children";
            this.InfoMenu_AddFolder_Children.Size = new System.Drawing.Size(124, 22);
            this.InfoMenu_AddFolder_Children.Text = "下级新建";
            this.InfoMenu_AddFolder_Children.Click += new System.EventHandler(this.InfoMenu_AddFolder_Children_Click);
            // 
            // InfoMenu_AddTable
            // 
            this.InfoMenu_AddTable.Name = "InfoMenu_AddTable";
            this.InfoMenu_AddTable.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_AddTable.Text = "新建表格";
            this.InfoMenu_AddTable.Click += new System.EventHandler(this.InfoMenu_AddTable_Click);
            // 
            // InfoMenu_Delete
            // 
            this.InfoMenu_Delete.Name = "InfoMenu_Delete";
            this.InfoMenu_Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.InfoMenu_Delete.ShowShortcutKeys = false;
            this.InfoMenu_Delete.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_Delete.Text = "删除";
            this.InfoMenu_Delete.Click += new System.EventHandler(this.InfoMenu_Delete_Click);
            // 
            // ProjectMenuOfSeparator4
            // 
            this.ProjectMenuOfSeparator4.Name = "ProjectMenuOfSeparator4";
            this.ProjectMenuOfSeparator4.Size = new System.Drawing.Size(181, 6);
            // 
            // InfoMenu_ImportTable
            // 
            this.InfoMenu_ImportTable.Name = "InfoMenu_ImportTable";
            this.InfoMenu_ImportTable.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_ImportTable.Text = "导入Excel";
            this.InfoMenu_ImportTable.Click += new System.EventHandler(this.InfoMenu_ImportTable_Click);
            // 
            // InfoMenu_ImportTables
            // 
            this.InfoMenu_ImportTables.Name = "InfoMenu_ImportTables";
            this.InfoMenu_ImportTables.Size = new System.Drawing.Size(184, 22);
            this.InfoMenu_ImportTables.Text = "批量导入Excel";
            this.InfoMenu_ImportTables.Click += new System.EventHandler(this.InfoMenu_ImportTables_Click);
            // 
            // LiMenu
            // 
            this.LiMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LiMenu_Add,
            this.LiMenu_Separator11,
            this.LiMenu_Copy,
            this.LiMenu_DeleteUserLi,
            this.LiMenu_Separator1,
            this.LiMenu_RenameUserLi});
            this.LiMenu.Name = "ProjectContextMenuStrip";
            this.LiMenu.Size = new System.Drawing.Size(146, 104);
            // 
            // LiMenu_Add
            // 
            this.LiMenu_Add.Name = "LiMenu_Add";
            this.LiMenu_Add.Size = new System.Drawing.Size(145, 22);
            this.LiMenu_Add.Text = "快增加";
            this.LiMenu_Add.Click += new System.EventHandler(this.LiMenu_Add_Click);
            // 
            // LiMenu_Separator11
            // 
            this.LiMenu_Separator11.Name = "LiMenu_Separator11";
            this.LiMenu_Separator11.Size = new System.Drawing.Size(142, 6);
            // 
            // LiMenu_Copy
            // 
            this.LiMenu_Copy.Name = "LiMenu_Copy";
            this.LiMenu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.LiMenu_Copy.Size = new System.Drawing.Size(145, 22);
            this.LiMenu_Copy.Text = "复制";
            this.LiMenu_Copy.Click += new System.EventHandler(this.LiMenu_Copy_Click);
            // 
            // LiMenu_DeleteUserLi
            // 
            this.LiMenu_DeleteUserLi.Name = "LiMenu_DeleteUserLi";
            this.LiMenu_DeleteUserLi.Size = new System.Drawing.Size(145, 22);
            this.LiMenu_DeleteUserLi.Text = "删除";
            this.LiMenu_DeleteUserLi.Click += new System.EventHandler(this.LiMenu_DeleteUserLi_Click);
            // 
            // LiMenu_Separator1
            // 
            this.LiMenu_Separator1.Name = "LiMenu_Separator1";
            this.LiMenu_Separator1.Size = new System.Drawing.Size(142, 6);
            // 
            // LiMenu_RenameUserLi
            // 
            this.LiMenu_RenameUserLi.Name = "LiMenu_RenameUserLi";
            this.LiMenu_RenameUserLi.Size = new System.Drawing.Size(145, 22);
            this.LiMenu_RenameUserLi.Text = "重命名";
            this.LiMenu_RenameUserLi.Click += new System.EventHandler(this.LiMenu_RenameUserLi_Click);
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
            this.SplitContainer1.Panel1.Controls.Add(this.InfoTreeView);
            this.SplitContainer1.Panel1.Controls.Add(this.Panel1);
            // 
            // SplitContainer1.Panel2
            // 
            this.SplitContainer1.Panel2.Controls.Add(this.SubTab);
            this.SplitContainer1.Size = new System.Drawing.Size(506, 403);
            this.SplitContainer1.SplitterDistance = 83;
            this.SplitContainer1.SplitterType = NY.Common.WinForm.UserControls.SplitContainerType.发展型;
            this.SplitContainer1.SplitterWidth = 10;
            this.SplitContainer1.TabIndex = 8;
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.AllowDrop = true;
            this.InfoTreeView.ContextMenuStrip = this.InfoMenu;
            this.InfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.InfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.InfoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.ImageIndex = 0;
            this.InfoTreeView.ImageList = this.TreeViewNodeImageList;
            this.InfoTreeView.Location = new System.Drawing.Point(82, 40);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new System.Drawing.Size(169, 75);
            this.InfoTreeView.TabIndex = 2;
            this.InfoTreeView.TreeNodeDoubleClick += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.InfoTreeView_TreeNodeDoubleClick);
            this.InfoTreeView.TreeNodeChanged += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.InfoTreeView_TreeNodeChanged);
            this.InfoTreeView.Enter += new System.EventHandler(this.InfoTreeView_Enter);
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.Tool);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(506, 30);
            this.Panel1.TabIndex = 3;
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.Color.Transparent;
            this.Tool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMoveLeft,
            this.ToolMoveUp,
            this.ToolMoveDown,
            this.ToolMoveRight,
            this.ToolExpand,
            this.ToolCollapse});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(506, 30);
            this.Tool.TabIndex = 2;
            this.Tool.Text = "toolStrip1";
            // 
            // ToolMoveLeft
            // 
            this.ToolMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveLeft.Image = global::FENSATRA.App.Properties.Resources.arrow_left_blue;
            this.ToolMoveLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveLeft.Name = "ToolMoveLeft";
            this.ToolMoveLeft.Size = new System.Drawing.Size(24, 27);
            this.ToolMoveLeft.Text = "移左";
            this.ToolMoveLeft.ToolTipText = "选中节点移至上级";
            this.ToolMoveLeft.Click += new System.EventHandler(this.ToolMoveLeft_Click);
            // 
            // ToolMoveUp
            // 
            this.ToolMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveUp.Image = global::FENSATRA.App.Properties.Resources.arrow_up_blue;
            this.ToolMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveUp.Name = "ToolMoveUp";
            this.ToolMoveUp.Size = new System.Drawing.Size(24, 27);
            this.ToolMoveUp.Text = "移上";
            this.ToolMoveUp.ToolTipText = "选中节点向上移动一个位置";
            this.ToolMoveUp.Click += new System.EventHandler(this.ToolMoveUp_Click);
            // 
            // ToolMoveDown
            // 
            this.ToolMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveDown.Image = global::FENSATRA.App.Properties.Resources.arrow_down_blue;
            this.ToolMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveDown.Name = "ToolMoveDown";
            this.ToolMoveDown.Size = new System.Drawing.Size(24, 27);
            this.ToolMoveDown.Text = "移下";
            this.ToolMoveDown.ToolTipText = "选中节点向下移动一个位置";
            this.ToolMoveDown.Click += new System.EventHandler(this.ToolMoveDown_Click);
            // 
            // ToolMoveRight
            // 
            this.ToolMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveRight.Image = global::FENSATRA.App.Properties.Resources.arrow_right_blue;
            this.ToolMoveRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveRight.Name = "ToolMoveRight";
            this.ToolMoveRight.Size = new System.Drawing.Size(24, 27);
            this.ToolMoveRight.Text = "移右";
            this.ToolMoveRight.ToolTipText = "选中节点移至下级";
            this.ToolMoveRight.Click += new System.EventHandler(this.ToolMoveRight_Click);
            // 
            // ToolExpand
            // 
            this.ToolExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolExpand.Image = global::FENSATRA.App.Properties.Resources.expand_alt_blue;
            this.ToolExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolExpand.Name = "ToolExpand";
            this.ToolExpand.Size = new System.Drawing.Size(24, 27);
            this.ToolExpand.Text = "toolStripButton7";
            this.ToolExpand.ToolTipText = "展开节点";
            this.ToolExpand.Click += new System.EventHandler(this.ToolExpand_Click);
            // 
            // ToolCollapse
            // 
            this.ToolCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolCollapse.Image = global::FENSATRA.App.Properties.Resources.collapse_alt_blue;
            this.ToolCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolCollapse.Name = "ToolCollapse";
            this.ToolCollapse.Size = new System.Drawing.Size(24, 27);
            this.ToolCollapse.Text = "toolStripButton6";
            this.ToolCollapse.ToolTipText = "折叠节点";
            this.ToolCollapse.Click += new System.EventHandler(this.ToolCollapse_Click);
            // 
            // SubTab
            // 
            this.SubTab.Controls.Add(this.SubTabPage1);
            this.SubTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SubTab.Location = new System.Drawing.Point(0, 0);
            this.SubTab.Name = "SubTab";
            this.SubTab.SelectedIndex = 0;
            this.SubTab.Size = new System.Drawing.Size(506, 310);
            this.SubTab.TabIndex = 8;
            // 
            // SubTabPage1
            // 
            this.SubTabPage1.Controls.Add(this.LiTreeView);
            this.SubTabPage1.Location = new System.Drawing.Point(4, 22);
            this.SubTabPage1.Name = "SubTabPage1";
            this.SubTabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.SubTabPage1.Size = new System.Drawing.Size(498, 284);
            this.SubTabPage1.TabIndex = 0;
            this.SubTabPage1.Text = "示例";
            this.SubTabPage1.UseVisualStyleBackColor = true;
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
            this.LiTreeView.TreeNodeDoubleClick += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.LiTreeView_TreeNodeDoubleClick);
            this.LiTreeView.TreeNodeChanged += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.LiTreeView_TreeNodeChanged);
            this.LiTreeView.Enter += new System.EventHandler(this.LiTreeView_Enter);
            // 
            // UserTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 403);
            this.Controls.Add(this.SplitContainer1);
            this.Name = "UserTemplateForm";
            this.Text = "UserTemplateForm";
            this.Shown += new System.EventHandler(this.UserTemplateForm_Shown);
            this.InfoMenu.ResumeLayout(false);
            this.LiMenu.ResumeLayout(false);
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            this.SplitContainer1.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.SubTab.ResumeLayout(false);
            this.SubTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_Export;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_Export_Excel;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_Export_PDF;
        private System.Windows.Forms.ToolStripSeparator ProjectMenuOfSeparator5;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_EditNode;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.ContextMenuStrip InfoMenu;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_FastAdd;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_Delete;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_AddFolder;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_AddFolder_SameLevel;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_AddFolder_Children;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_AddTable;
        private System.Windows.Forms.ToolStripSeparator ProjectMenuOfSeparator4;
        private System.Windows.Forms.ToolStripMenuItem InfoMenu_ImportTable;
        private MyTreeView InfoTreeView;
        private ToolStrip Tool;
        private ToolStripButton ToolMoveLeft;
        private ToolStripButton ToolMoveUp;
        private ToolStripButton ToolMoveDown;
        private ToolStripButton ToolMoveRight;
        private ToolStripButton ToolExpand;
        private ToolStripButton ToolCollapse;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem Menu_Root_AddFolder;
        private ToolStripMenuItem Menu_Root_AddTable;
        private NY.Common.WinForm.UserControls.SplitContainer SplitContainer1;
        private Panel Panel1;
        private TabControl SubTab;
        private TabPage SubTabPage1;
        private MyTreeView LiTreeView;
        private ContextMenuStrip LiMenu;
        private ToolStripMenuItem LiMenu_Add;
        private ToolStripMenuItem LiMenu_RenameUserLi;
        private ToolStripMenuItem LiMenu_DeleteUserLi;
        private ToolStripSeparator LiMenu_Separator1;
        private ToolStripMenuItem InfoMenu_Copy;
        private ToolStripMenuItem InfoMenu_Cut;
        private ToolStripMenuItem InfoMenu_Paste;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem Menu_Root_Paste;
        private ToolStripSeparator Menu_Root_Separator2;
        private ToolStripMenuItem InfoMenu_PasteAsLi;
        private ToolStripSeparator LiMenu_Separator11;
        private ToolStripMenuItem LiMenu_Copy;
        private ToolStripMenuItem InfoMenu_ImportTables;
        private ToolStripMenuItem Menu_Root_ImportTables;
    }
}
