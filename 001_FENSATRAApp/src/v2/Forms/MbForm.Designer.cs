using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.WinForm.UserControls;

namespace FENSATRA.App.v2.Forms
{
    partial class MbForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MbForm));
            Tool = new ToolStrip();
            ToolOfTitle = new ToolStripLabel();
            ToolOfRefresh = new ToolStripButton();
            ToolOfSwitch = new ToolStripButton();
            ToolExpand = new ToolStripButton();
            ToolCollapse = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            Tool_Manager = new ToolStripButton();
            Tool_OnlyShowRelation = new ToolStripButton();
            ReLoadLinkLabel = new LinkLabel();
            InfoTreeView = new MyTreeView();
            InfoMenu = new ContextMenuStrip(components);
            Menu_Add = new ToolStripMenuItem();
            Menu_JoinRelation = new ToolStripMenuItem();
            Menu_PasteAsLi = new ToolStripMenuItem();
            Menu_Separator1 = new ToolStripSeparator();
            Menu_CreateRelation = new ToolStripMenuItem();
            Menu_OnlineInfo = new ToolStripMenuItem();
            Menu_Property = new ToolStripMenuItem();
            TreeViewNodeImageList = new ImageList(components);
            SubTab = new TabControl();
            SubTabPage1 = new TabPage();
            panel6 = new Panel();
            LiTreeView = new MyTreeView();
            LiMenu = new ContextMenuStrip(components);
            LiMenu_Add = new ToolStripMenuItem();
            LiMenu_Sp1 = new ToolStripSeparator();
            LiMenu_RenameUserLi = new ToolStripMenuItem();
            LiMenu_DeleteUserLi = new ToolStripMenuItem();
            SubTabPage2 = new TabPage();
            panel4 = new Panel();
            RelationInfoTreeView = new MyTreeView();
            panel3 = new Panel();
            EditRelationLinkLabel = new LinkLabel();
            Panel1 = new Panel();
            panel2 = new Panel();
            SplitContainer1 = new NY.Common.WinForm.UserControls.SplitContainer();
            Tool.SuspendLayout();
            InfoMenu.SuspendLayout();
            SubTab.SuspendLayout();
            SubTabPage1.SuspendLayout();
            panel6.SuspendLayout();
            LiMenu.SuspendLayout();
            SubTabPage2.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            Panel1.SuspendLayout();
            panel2.SuspendLayout();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tool
            // 
            Tool.BackColor = System.Drawing.Color.Transparent;
            Tool.Dock = DockStyle.None;
            Tool.GripStyle = ToolStripGripStyle.Hidden;
            Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
            Tool.Items.AddRange(new ToolStripItem[] { ToolOfTitle, ToolOfRefresh, ToolOfSwitch, ToolExpand, ToolCollapse, toolStripSeparator1, Tool_Manager, Tool_OnlyShowRelation });
            Tool.Location = new System.Drawing.Point(0, 0);
            Tool.Name = "Tool";
            Tool.RenderMode = ToolStripRenderMode.System;
            Tool.Size = new System.Drawing.Size(326, 27);
            Tool.TabIndex = 2;
            Tool.Text = "toolStrip1";
            // 
            // ToolOfTitle
            // 
            ToolOfTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold);
            ToolOfTitle.Name = "ToolOfTitle";
            ToolOfTitle.Size = new System.Drawing.Size(65, 24);
            ToolOfTitle.Text = "福建房建";
            // 
            // ToolOfRefresh
            // 
            ToolOfRefresh.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolOfRefresh.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold);
            ToolOfRefresh.ForeColor = System.Drawing.Color.Red;
            ToolOfRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolOfRefresh.Name = "ToolOfRefresh";
            ToolOfRefresh.Size = new System.Drawing.Size(52, 24);
            ToolOfRefresh.Text = "请更新!";
            ToolOfRefresh.ToolTipText = "更新模板";
            ToolOfRefresh.Click += ToolOfRefresh_Click;
            // 
            // ToolOfSwitch
            // 
            ToolOfSwitch.Image = FENSATRA.App.Properties.Resources.Switch_User;
            ToolOfSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolOfSwitch.Name = "ToolOfSwitch";
            ToolOfSwitch.Size = new System.Drawing.Size(56, 24);
            ToolOfSwitch.Text = "切换";
            ToolOfSwitch.ToolTipText = "切换省份专业";
            ToolOfSwitch.Click += ToolOfSwitch_Click;
            // 
            // ToolExpand
            // 
            ToolExpand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolExpand.Image = FENSATRA.App.Properties.Resources.expand_alt_blue;
            ToolExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolExpand.Name = "ToolExpand";
            ToolExpand.Size = new System.Drawing.Size(24, 24);
            ToolExpand.Text = "展开";
            ToolExpand.ToolTipText = "展开下级所有节点";
            ToolExpand.Click += ToolExpand_Click;
            // 
            // ToolCollapse
            // 
            ToolCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolCollapse.Image = FENSATRA.App.Properties.Resources.collapse_alt_blue;
            ToolCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            ToolCollapse.Name = "ToolCollapse";
            ToolCollapse.Size = new System.Drawing.Size(24, 24);
            ToolCollapse.Text = "折叠";
            ToolCollapse.ToolTipText = "折叠所有节点";
            ToolCollapse.Click += ToolCollapse_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // Tool_Manager
            // 
            Tool_Manager.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Tool_Manager.Image = (System.Drawing.Image)resources.GetObject("Tool_Manager.Image");
            Tool_Manager.ImageTransparentColor = System.Drawing.Color.Magenta;
            Tool_Manager.Name = "Tool_Manager";
            Tool_Manager.Size = new System.Drawing.Size(36, 24);
            Tool_Manager.Text = "管理";
            Tool_Manager.ToolTipText = "模板管理";
            Tool_Manager.Click += Tool_Manager_Click;
            // 
            // Tool_OnlyShowRelation
            // 
            Tool_OnlyShowRelation.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Tool_OnlyShowRelation.Image = (System.Drawing.Image)resources.GetObject("Tool_OnlyShowRelation.Image");
            Tool_OnlyShowRelation.ImageTransparentColor = System.Drawing.Color.Magenta;
            Tool_OnlyShowRelation.Name = "Tool_OnlyShowRelation";
            Tool_OnlyShowRelation.Size = new System.Drawing.Size(60, 24);
            Tool_OnlyShowRelation.Text = "关联表格";
            Tool_OnlyShowRelation.Click += Tool_OnlyShowRelation_Click;
            // 
            // ReLoadLinkLabel
            // 
            ReLoadLinkLabel.Location = new System.Drawing.Point(170, 75);
            ReLoadLinkLabel.Name = "ReLoadLinkLabel";
            ReLoadLinkLabel.Size = new System.Drawing.Size(98, 12);
            ReLoadLinkLabel.TabIndex = 9;
            ReLoadLinkLabel.TabStop = true;
            ReLoadLinkLabel.Text = "打开模板";
            ReLoadLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ReLoadLinkLabel.LinkClicked += ReLoadLinkLabel_LinkClicked;
            // 
            // InfoTreeView
            // 
            InfoTreeView.ContextMenuStrip = InfoMenu;
            InfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            InfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            InfoTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            InfoTreeView.HideSelection = false;
            InfoTreeView.ImageIndex = 0;
            InfoTreeView.ImageList = TreeViewNodeImageList;
            InfoTreeView.Location = new System.Drawing.Point(29, 55);
            InfoTreeView.Name = "InfoTreeView";
            InfoTreeView.SelectedImageIndex = 0;
            InfoTreeView.Size = new System.Drawing.Size(102, 54);
            InfoTreeView.TabIndex = 8;
            InfoTreeView.TreeNodeDoubleClick += InfoTreeView_TreeNodeDoubleClick;
            InfoTreeView.TreeNodeChanged += InfoTreeView_TreeNodeChanged;
            InfoTreeView.Enter += InfoTreeView_Enter;
            // 
            // InfoMenu
            // 
            InfoMenu.Items.AddRange(new ToolStripItem[] { Menu_Add, Menu_JoinRelation, Menu_PasteAsLi, Menu_Separator1, Menu_CreateRelation, Menu_OnlineInfo, Menu_Property });
            InfoMenu.Name = "ProjectContextMenuStrip";
            InfoMenu.Size = new System.Drawing.Size(185, 142);
            InfoMenu.Opening += InfoMenu_Opening;
            // 
            // Menu_Add
            // 
            Menu_Add.Name = "Menu_Add";
            Menu_Add.Size = new System.Drawing.Size(184, 22);
            Menu_Add.Text = "快增加";
            Menu_Add.Click += Menu_Add_Click;
            // 
            // Menu_JoinRelation
            // 
            Menu_JoinRelation.Name = "Menu_JoinRelation";
            Menu_JoinRelation.Size = new System.Drawing.Size(184, 22);
            Menu_JoinRelation.Text = "加入关联";
            Menu_JoinRelation.Click += Menu_JoinRelation_Click;
            // 
            // Menu_PasteAsLi
            // 
            Menu_PasteAsLi.Name = "Menu_PasteAsLi";
            Menu_PasteAsLi.Size = new System.Drawing.Size(184, 22);
            Menu_PasteAsLi.Text = "粘贴为该表格的示例";
            Menu_PasteAsLi.Click += Menu_PasteAsLi_Click;
            // 
            // Menu_Separator1
            // 
            Menu_Separator1.Name = "Menu_Separator1";
            Menu_Separator1.Size = new System.Drawing.Size(181, 6);
            // 
            // Menu_CreateRelation
            // 
            Menu_CreateRelation.Name = "Menu_CreateRelation";
            Menu_CreateRelation.Size = new System.Drawing.Size(184, 22);
            Menu_CreateRelation.Text = "设置关联表格";
            Menu_CreateRelation.Click += Menu_CreateRelation_Click;
            // 
            // Menu_OnlineInfo
            // 
            Menu_OnlineInfo.Name = "Menu_OnlineInfo";
            Menu_OnlineInfo.Size = new System.Drawing.Size(184, 22);
            Menu_OnlineInfo.Text = "在线规范";
            Menu_OnlineInfo.Click += Menu_OnlineInfo_Click;
            // 
            // Menu_Property
            // 
            Menu_Property.Name = "Menu_Property";
            Menu_Property.ShortcutKeys = Keys.F2;
            Menu_Property.Size = new System.Drawing.Size(184, 22);
            Menu_Property.Text = "属性";
            Menu_Property.Click += Menu_Property_Click;
            // 
            // TreeViewNodeImageList
            // 
            TreeViewNodeImageList.ImageStream = (ImageListStreamer)resources.GetObject("TreeViewNodeImageList.ImageStream");
            TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            TreeViewNodeImageList.Images.SetKeyName(2, "zi");
            TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            TreeViewNodeImageList.Images.SetKeyName(5, "li");
            TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            TreeViewNodeImageList.Images.SetKeyName(9, "other");
            TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            TreeViewNodeImageList.Images.SetKeyName(12, "ohterFile_pdf");
            TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
            TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
            TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
            TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
            TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
            TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
            TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
            TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
            TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
            TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
            TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
            TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
            TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
            TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
            TreeViewNodeImageList.Images.SetKeyName(27, "home");
            TreeViewNodeImageList.Images.SetKeyName(28, "folder");
            TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
            TreeViewNodeImageList.Images.SetKeyName(32, "cloud2");
            // 
            // SubTab
            // 
            SubTab.Controls.Add(SubTabPage1);
            SubTab.Controls.Add(SubTabPage2);
            SubTab.Dock = DockStyle.Fill;
            SubTab.Location = new System.Drawing.Point(0, 0);
            SubTab.Name = "SubTab";
            SubTab.SelectedIndex = 0;
            SubTab.Size = new System.Drawing.Size(760, 221);
            SubTab.TabIndex = 8;
            // 
            // SubTabPage1
            // 
            SubTabPage1.Controls.Add(panel6);
            SubTabPage1.Location = new System.Drawing.Point(4, 22);
            SubTabPage1.Name = "SubTabPage1";
            SubTabPage1.Padding = new Padding(3);
            SubTabPage1.Size = new System.Drawing.Size(752, 195);
            SubTabPage1.TabIndex = 0;
            SubTabPage1.Text = "示例";
            SubTabPage1.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            panel6.Controls.Add(LiTreeView);
            panel6.Dock = DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(3, 3);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(746, 189);
            panel6.TabIndex = 10;
            // 
            // LiTreeView
            // 
            LiTreeView.ContextMenuStrip = LiMenu;
            LiTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            LiTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            LiTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            LiTreeView.HideSelection = false;
            LiTreeView.ImageIndex = 0;
            LiTreeView.ImageList = TreeViewNodeImageList;
            LiTreeView.Location = new System.Drawing.Point(37, 19);
            LiTreeView.Name = "LiTreeView";
            LiTreeView.SelectedImageIndex = 0;
            LiTreeView.Size = new System.Drawing.Size(177, 107);
            LiTreeView.TabIndex = 8;
            LiTreeView.TreeNodeDoubleClick += LiTreeView_TreeNodeDoubleClick;
            LiTreeView.TreeNodeChanged += LiTreeView_TreeNodeChanged;
            LiTreeView.Enter += LiTreeView_Enter;
            // 
            // LiMenu
            // 
            LiMenu.Items.AddRange(new ToolStripItem[] { LiMenu_Add, LiMenu_Sp1, LiMenu_RenameUserLi, LiMenu_DeleteUserLi });
            LiMenu.Name = "ProjectContextMenuStrip";
            LiMenu.Size = new System.Drawing.Size(113, 76);
            LiMenu.Opening += LiMenu_Opening;
            // 
            // LiMenu_Add
            // 
            LiMenu_Add.Name = "LiMenu_Add";
            LiMenu_Add.Size = new System.Drawing.Size(112, 22);
            LiMenu_Add.Text = "快增加";
            LiMenu_Add.Click += LiMenu_Add_Click;
            // 
            // LiMenu_Sp1
            // 
            LiMenu_Sp1.Name = "LiMenu_Sp1";
            LiMenu_Sp1.Size = new System.Drawing.Size(109, 6);
            // 
            // LiMenu_RenameUserLi
            // 
            LiMenu_RenameUserLi.Name = "LiMenu_RenameUserLi";
            LiMenu_RenameUserLi.ShortcutKeys = Keys.F2;
            LiMenu_RenameUserLi.ShowShortcutKeys = false;
            LiMenu_RenameUserLi.Size = new System.Drawing.Size(112, 22);
            LiMenu_RenameUserLi.Text = "重命名";
            LiMenu_RenameUserLi.Click += LiMenu_RenameUserLi_Click;
            // 
            // LiMenu_DeleteUserLi
            // 
            LiMenu_DeleteUserLi.Name = "LiMenu_DeleteUserLi";
            LiMenu_DeleteUserLi.ShortcutKeys = Keys.Delete;
            LiMenu_DeleteUserLi.ShowShortcutKeys = false;
            LiMenu_DeleteUserLi.Size = new System.Drawing.Size(112, 22);
            LiMenu_DeleteUserLi.Text = "删除";
            LiMenu_DeleteUserLi.Click += LiMenu_DeleteUserLi_Click;
            // 
            // SubTabPage2
            // 
            SubTabPage2.Controls.Add(panel4);
            SubTabPage2.Controls.Add(panel3);
            SubTabPage2.Location = new System.Drawing.Point(4, 22);
            SubTabPage2.Name = "SubTabPage2";
            SubTabPage2.Padding = new Padding(3);
            SubTabPage2.Size = new System.Drawing.Size(752, 195);
            SubTabPage2.TabIndex = 1;
            SubTabPage2.Text = "关联表格";
            SubTabPage2.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            panel4.Controls.Add(RelationInfoTreeView);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(3, 25);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(746, 167);
            panel4.TabIndex = 11;
            // 
            // RelationInfoTreeView
            // 
            RelationInfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            RelationInfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            RelationInfoTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            RelationInfoTreeView.HideSelection = false;
            RelationInfoTreeView.ImageIndex = 0;
            RelationInfoTreeView.ImageList = TreeViewNodeImageList;
            RelationInfoTreeView.Location = new System.Drawing.Point(82, 18);
            RelationInfoTreeView.Name = "RelationInfoTreeView";
            RelationInfoTreeView.SelectedImageIndex = 0;
            RelationInfoTreeView.Size = new System.Drawing.Size(177, 107);
            RelationInfoTreeView.TabIndex = 9;
            RelationInfoTreeView.TreeNodeChanged += RelationInfoTreeView_TreeNodeChanged;
            RelationInfoTreeView.Enter += RelationInfoTreeView_Enter;
            // 
            // panel3
            // 
            panel3.Controls.Add(EditRelationLinkLabel);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new System.Drawing.Point(3, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(746, 22);
            panel3.TabIndex = 10;
            // 
            // EditRelationLinkLabel
            // 
            EditRelationLinkLabel.AutoSize = true;
            EditRelationLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            EditRelationLinkLabel.Location = new System.Drawing.Point(3, 3);
            EditRelationLinkLabel.Name = "EditRelationLinkLabel";
            EditRelationLinkLabel.Size = new System.Drawing.Size(77, 12);
            EditRelationLinkLabel.TabIndex = 80;
            EditRelationLinkLabel.TabStop = true;
            EditRelationLinkLabel.Text = "设置关联表格";
            EditRelationLinkLabel.LinkClicked += EditRelationLinkLabel_LinkClicked;
            // 
            // Panel1
            // 
            Panel1.Controls.Add(Tool);
            Panel1.Dock = DockStyle.Top;
            Panel1.Location = new System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(760, 30);
            Panel1.TabIndex = 3;
            // 
            // panel2
            // 
            panel2.Controls.Add(SplitContainer1);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(760, 413);
            panel2.TabIndex = 9;
            // 
            // SplitContainer1
            // 
            SplitContainer1.ButtonBackgroundColor = System.Drawing.SystemColors.ControlLight;
            SplitContainer1.ButtonHoverBackgroundColor = System.Drawing.SystemColors.ControlLight;
            SplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.MenuHighlight;
            SplitContainer1.ButtonSize = 80;
            SplitContainer1.ButtonTextColor = System.Drawing.Color.Black;
            SplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            SplitContainer1.Dock = DockStyle.Fill;
            SplitContainer1.FixedPanel = FixedPanel.Panel2;
            SplitContainer1.IsCollapse = false;
            SplitContainer1.Location = new System.Drawing.Point(0, 0);
            SplitContainer1.Name = "SplitContainer1";
            SplitContainer1.Orientation = Orientation.Horizontal;
            // 
            // SplitContainer1.Panel1
            // 
            SplitContainer1.Panel1.Controls.Add(ReLoadLinkLabel);
            SplitContainer1.Panel1.Controls.Add(InfoTreeView);
            SplitContainer1.Panel1.Controls.Add(Panel1);
            // 
            // SplitContainer1.Panel2
            // 
            SplitContainer1.Panel2.Controls.Add(SubTab);
            SplitContainer1.Size = new System.Drawing.Size(760, 413);
            SplitContainer1.SplitterDistance = 182;
            SplitContainer1.SplitterType = SplitContainerType.Horizontal2;
            SplitContainer1.SplitterWidth = 10;
            SplitContainer1.TabIndex = 7;
            SplitContainer1.SplitterMoved += SplitContainer1_SplitterMoved;
            // 
            // MbForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(760, 413);
            Controls.Add(panel2);
            Name = "MbForm";
            Text = "MbForm";
            FormClosing += MbForm_FormClosing;
            Shown += MbForm_Shown;
            Tool.ResumeLayout(false);
            Tool.PerformLayout();
            InfoMenu.ResumeLayout(false);
            SubTab.ResumeLayout(false);
            SubTabPage1.ResumeLayout(false);
            panel6.ResumeLayout(false);
            LiMenu.ResumeLayout(false);
            SubTabPage2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            panel2.ResumeLayout(false);
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            SplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
