namespace FENSATRA.App.v2.Forms
{
    partial class ProjectTrashForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectTrashForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.EmptyLabel = new System.Windows.Forms.Label();
            this.ReLoadLinkLabel = new System.Windows.Forms.LinkLabel();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_Recover = new System.Windows.Forms.ToolStripButton();
            this.Tool_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Tool_SelectAll = new System.Windows.Forms.ToolStripButton();
            this.Tool_UnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.Tool_SelectReversion = new System.Windows.Forms.ToolStripButton();
            this.InfoTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.Tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Tool);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(339, 30);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.EmptyLabel);
            this.panel2.Controls.Add(this.ReLoadLinkLabel);
            this.panel2.Controls.Add(this.InfoTreeView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(339, 293);
            this.panel2.TabIndex = 1;
            // 
            // EmptyLabel
            // 
            this.EmptyLabel.Location = new System.Drawing.Point(122, 145);
            this.EmptyLabel.Name = "EmptyLabel";
            this.EmptyLabel.Size = new System.Drawing.Size(100, 23);
            this.EmptyLabel.TabIndex = 11;
            this.EmptyLabel.Text = "暂无数据";
            this.EmptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReLoadLinkLabel
            // 
            this.ReLoadLinkLabel.Location = new System.Drawing.Point(120, 224);
            this.ReLoadLinkLabel.Name = "ReLoadLinkLabel";
            this.ReLoadLinkLabel.Size = new System.Drawing.Size(98, 12);
            this.ReLoadLinkLabel.TabIndex = 10;
            this.ReLoadLinkLabel.TabStop = true;
            this.ReLoadLinkLabel.Text = "重新加载";
            this.ReLoadLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ReLoadLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ReLoadLinkLabel_LinkClicked);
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
            // 
            // Tool
            // 
            this.Tool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_Recover,
            this.Tool_Delete,
            this.toolStripSeparator1,
            this.Tool_SelectAll,
            this.Tool_UnSelectAll,
            this.Tool_SelectReversion});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Size = new System.Drawing.Size(339, 30);
            this.Tool.TabIndex = 66;
            this.Tool.Text = "toolStrip1";
            // 
            // Tool_Recover
            // 
            this.Tool_Recover.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_Recover.Image = ((System.Drawing.Image)(resources.GetObject("Tool_Recover.Image")));
            this.Tool_Recover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Recover.Name = "Tool_Recover";
            this.Tool_Recover.Size = new System.Drawing.Size(36, 27);
            this.Tool_Recover.Text = "还原";
            this.Tool_Recover.Click += new System.EventHandler(this.Tool_Recover_Click);
            // 
            // Tool_Delete
            // 
            this.Tool_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_Delete.Image = ((System.Drawing.Image)(resources.GetObject("Tool_Delete.Image")));
            this.Tool_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Delete.Name = "Tool_Delete";
            this.Tool_Delete.Size = new System.Drawing.Size(36, 27);
            this.Tool_Delete.Text = "删除";
            this.Tool_Delete.Click += new System.EventHandler(this.Too_Delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // Tool_SelectAll
            // 
            this.Tool_SelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_SelectAll.Image = ((System.Drawing.Image)(resources.GetObject("Tool_SelectAll.Image")));
            this.Tool_SelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_SelectAll.Name = "Tool_SelectAll";
            this.Tool_SelectAll.Size = new System.Drawing.Size(36, 27);
            this.Tool_SelectAll.Text = "全选";
            this.Tool_SelectAll.Click += new System.EventHandler(this.Tool_SelectAll_Click);
            // 
            // Tool_UnSelectAll
            // 
            this.Tool_UnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_UnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("Tool_UnSelectAll.Image")));
            this.Tool_UnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_UnSelectAll.Name = "Tool_UnSelectAll";
            this.Tool_UnSelectAll.Size = new System.Drawing.Size(48, 27);
            this.Tool_UnSelectAll.Text = "全不选";
            this.Tool_UnSelectAll.Click += new System.EventHandler(this.Tool_UnSelectAll_Click);
            // 
            // Tool_SelectReversion
            // 
            this.Tool_SelectReversion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Tool_SelectReversion.Image = ((System.Drawing.Image)(resources.GetObject("Tool_SelectReversion.Image")));
            this.Tool_SelectReversion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_SelectReversion.Name = "Tool_SelectReversion";
            this.Tool_SelectReversion.Size = new System.Drawing.Size(36, 27);
            this.Tool_SelectReversion.Text = "反选";
            this.Tool_SelectReversion.Click += new System.EventHandler(this.Tool_SelectReversion_Click);
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.AllowDrop = true;
            this.InfoTreeView.CheckBoxes = true;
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
            // 
            // ProjectTrashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 323);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ProjectTrashForm";
            this.Text = "ProjectTrashForm";
            this.Shown += new System.EventHandler(this.ProjectTrashForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private NY.Common.WinForm.UserControls.MyTreeView InfoTreeView;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.LinkLabel ReLoadLinkLabel;
        private System.Windows.Forms.Label EmptyLabel;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton Tool_Recover;
        private System.Windows.Forms.ToolStripButton Tool_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Tool_SelectAll;
        private System.Windows.Forms.ToolStripButton Tool_UnSelectAll;
        private System.Windows.Forms.ToolStripButton Tool_SelectReversion;
    }
}
