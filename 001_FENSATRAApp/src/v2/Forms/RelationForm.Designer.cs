namespace FENSATRA.App.v2.Forms
{
    partial class RelationForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationForm));
            this.panel2 = new System.Windows.Forms.Panel();
            this.TipCreatePanel = new System.Windows.Forms.Panel();
            this.CreateLinkLabel = new System.Windows.Forms.LinkLabel();
            this.InfoTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.InfoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_AddToProjectExample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_Title = new System.Windows.Forms.ToolStripLabel();
            this.Tool_Up = new System.Windows.Forms.ToolStripButton();
            this.Tool_Down = new System.Windows.Forms.ToolStripButton();
            this.Tool_Switch = new System.Windows.Forms.ToolStripButton();
            this.Tool_Create = new System.Windows.Forms.ToolStripButton();
            this.Tool_Manager = new System.Windows.Forms.ToolStripButton();
            this.panel2.SuspendLayout();
            this.TipCreatePanel.SuspendLayout();
            this.InfoMenu.SuspendLayout();
            this.Tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.TipCreatePanel);
            this.panel2.Controls.Add(this.InfoTreeView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 369);
            this.panel2.TabIndex = 2;
            // 
            // TipCreatePanel
            // 
            this.TipCreatePanel.Controls.Add(this.CreateLinkLabel);
            this.TipCreatePanel.Location = new System.Drawing.Point(124, 149);
            this.TipCreatePanel.Name = "TipCreatePanel";
            this.TipCreatePanel.Size = new System.Drawing.Size(244, 158);
            this.TipCreatePanel.TabIndex = 5;
            // 
            // CreateLinkLabel
            // 
            this.CreateLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CreateLinkLabel.Image = global::FENSATRA.App.Properties.Resources.hyperlink;
            this.CreateLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.CreateLinkLabel.Name = "CreateLinkLabel";
            this.CreateLinkLabel.Size = new System.Drawing.Size(244, 158);
            this.CreateLinkLabel.TabIndex = 4;
            this.CreateLinkLabel.TabStop = true;
            this.CreateLinkLabel.Text = "新建表格关联";
            this.CreateLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CreateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateLinkLabel_LinkClicked);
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
            this.InfoTreeView.Location = new System.Drawing.Point(93, 23);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new System.Drawing.Size(231, 81);
            this.InfoTreeView.TabIndex = 3;
            this.InfoTreeView.TreeNodeDoubleClick += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.InfoTreeView_TreeNodeDoubleClick);
            // 
            // InfoMenu
            // 
            this.InfoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Add,
            this.Menu_AddToProjectExample,
            this.toolStripSeparator1,
            this.Menu_Edit,
            this.Menu_Delete});
            this.InfoMenu.Name = "ProjectContextMenuStrip";
            this.InfoMenu.Size = new System.Drawing.Size(161, 98);
            // 
            // Menu_Add
            // 
            this.Menu_Add.Name = "Menu_Add";
            this.Menu_Add.Size = new System.Drawing.Size(160, 22);
            this.Menu_Add.Text = "快增加";
            this.Menu_Add.Click += new System.EventHandler(this.Menu_Add_Click);
            // 
            // Menu_AddToProjectExample
            // 
            this.Menu_AddToProjectExample.Name = "Menu_AddToProjectExample";
            this.Menu_AddToProjectExample.Size = new System.Drawing.Size(160, 22);
            this.Menu_AddToProjectExample.Text = "增加至工程实例";
            this.Menu_AddToProjectExample.Click += new System.EventHandler(this.Menu_AddToProjectExample_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // Menu_Edit
            // 
            this.Menu_Edit.Name = "Menu_Edit";
            this.Menu_Edit.Size = new System.Drawing.Size(160, 22);
            this.Menu_Edit.Text = "修改";
            this.Menu_Edit.Click += new System.EventHandler(this.Menu_Edit_Click);
            // 
            // Menu_Delete
            // 
            this.Menu_Delete.Name = "Menu_Delete";
            this.Menu_Delete.Size = new System.Drawing.Size(160, 22);
            this.Menu_Delete.Text = "删除";
            this.Menu_Delete.Click += new System.EventHandler(this.Menu_Delete_Click);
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
            this.TreeViewNodeImageList.Images.SetKeyName(32, "guan1");
            this.TreeViewNodeImageList.Images.SetKeyName(33, "guan");
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.Color.Transparent;
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_Title,
            this.Tool_Up,
            this.Tool_Down,
            this.Tool_Switch,
            this.Tool_Create,
            this.Tool_Manager});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(544, 27);
            this.Tool.TabIndex = 3;
            this.Tool.Text = "toolStrip1";
            // 
            // Tool_Title
            // 
            this.Tool_Title.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold);
            this.Tool_Title.Name = "Tool_Title";
            this.Tool_Title.Size = new System.Drawing.Size(65, 24);
            this.Tool_Title.Text = "福建房建";
            // 
            // Tool_Up
            // 
            this.Tool_Up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_Up.Image = global::FENSATRA.App.Properties.Resources.arrow_up_blue;
            this.Tool_Up.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Up.Name = "Tool_Up";
            this.Tool_Up.Size = new System.Drawing.Size(24, 24);
            this.Tool_Up.Text = "上移";
            this.Tool_Up.Click += new System.EventHandler(this.Tool_Up_Click);
            // 
            // Tool_Down
            // 
            this.Tool_Down.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_Down.Image = global::FENSATRA.App.Properties.Resources.arrow_down_blue;
            this.Tool_Down.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Down.Name = "Tool_Down";
            this.Tool_Down.Size = new System.Drawing.Size(24, 24);
            this.Tool_Down.Text = "下移";
            this.Tool_Down.Click += new System.EventHandler(this.Tool_Down_Click);
            // 
            // Tool_Switch
            // 
            this.Tool_Switch.Image = global::FENSATRA.App.Properties.Resources.Switch_User;
            this.Tool_Switch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Switch.Name = "Tool_Switch";
            this.Tool_Switch.Size = new System.Drawing.Size(56, 24);
            this.Tool_Switch.Text = "切换";
            this.Tool_Switch.Click += new System.EventHandler(this.Tool_Switch_Click);
            // 
            // Tool_Create
            // 
            this.Tool_Create.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_Create.Image = ((System.Drawing.Image)(resources.GetObject("Tool_Create.Image")));
            this.Tool_Create.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Create.Name = "Tool_Create";
            this.Tool_Create.Size = new System.Drawing.Size(36, 24);
            this.Tool_Create.Text = "新建";
            this.Tool_Create.ToolTipText = "新建关联";
            this.Tool_Create.Click += new System.EventHandler(this.Tool_Create_Click);
            // 
            // Tool_Manager
            // 
            this.Tool_Manager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_Manager.Image = ((System.Drawing.Image)(resources.GetObject("Tool_Manager.Image")));
            this.Tool_Manager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Manager.Name = "Tool_Manager";
            this.Tool_Manager.Size = new System.Drawing.Size(36, 24);
            this.Tool_Manager.Text = "管理";
            this.Tool_Manager.ToolTipText = "管理关联";
            this.Tool_Manager.Click += new System.EventHandler(this.Tool_Manager_Click);
            // 
            // RelationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 396);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Tool);
            this.Name = "RelationForm";
            this.Text = "RelationForm";
            this.Load += new System.EventHandler(this.RelationForm_Load);
            this.Shown += new System.EventHandler(this.RelationForm_Shown);
            this.panel2.ResumeLayout(false);
            this.TipCreatePanel.ResumeLayout(false);
            this.InfoMenu.ResumeLayout(false);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panel2;
        private NY.Common.WinForm.UserControls.MyTreeView InfoTreeView;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton Tool_Create;
        private System.Windows.Forms.ToolStripButton Tool_Manager;
        private System.Windows.Forms.ContextMenuStrip InfoMenu;
        private System.Windows.Forms.ToolStripMenuItem Menu_Add;
        private System.Windows.Forms.ToolStripMenuItem Menu_AddToProjectExample;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit;
        private System.Windows.Forms.ToolStripMenuItem Menu_Delete;
        private System.Windows.Forms.ToolStripLabel Tool_Title;
        private System.Windows.Forms.ToolStripButton Tool_Switch;
        private System.Windows.Forms.LinkLabel CreateLinkLabel;
        private System.Windows.Forms.Panel TipCreatePanel;
        private System.Windows.Forms.ToolStripButton Tool_Up;
        private System.Windows.Forms.ToolStripButton Tool_Down;
    }
}
