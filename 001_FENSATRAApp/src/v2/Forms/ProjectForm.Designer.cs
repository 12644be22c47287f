using System.Windows.Forms;
using NY.Common.WinForm.UserControls;

namespace FENSATRA.App.v2.Forms
{
    partial class ProjectForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SplitContainer1 = new NY.Common.WinForm.UserControls.SplitContainer();
            ProjectPanel = new Panel();
            InfoTreeView = new MyTreeView();
            InfoMenu = new ContextMenuStrip(components);
            TreeViewNodeImageList = new ImageList(components);
            ReLoadLinkLabel = new LinkLabel();
            ProjectPanel1 = new Panel();
            Tool = new ToolStrip();
            ProjectPanel2 = new Panel();
            ProjectsComboBox = new ComboBox();
            SubTab = new TabControl();
            SubTabPage1 = new TabPage();
            SubInfoTreeView = new MyTreeView();
            SubInfoMenu = new ContextMenuStrip(components);
            SubInfoMenu_Copy = new ToolStripMenuItem();
            InfoMenu_Root_EditProjectInfo = new ToolStripMenuItem();
            InfoMenu_Root_AddFolder = new ToolStripMenuItem();
            InfoMenu_Root_AddTable = new ToolStripMenuItem();
            InfoMenu_Root_Paste = new ToolStripMenuItem();
            InfoMenu_Root_Separator1 = new ToolStripSeparator();
            InfoMenu_Root_CopyProject = new ToolStripMenuItem();
            InfoMenu_Root_ExportProject = new ToolStripMenuItem();
            InfoMenu_FastAdd = new ToolStripMenuItem();
            InfoMenu_Separator1 = new ToolStripSeparator();
            InfoMenu_Copy = new ToolStripMenuItem();
            InfoMenu_Cut = new ToolStripMenuItem();
            InfoMenu_Paste = new ToolStripMenuItem();
            InfoMenu_Delete = new ToolStripMenuItem();
            ProjectMenu_Separator2 = new ToolStripSeparator();
            InfoMenu_AddFolder = new ToolStripMenuItem();
            InfoMenu_AddFolder_SameLevel = new ToolStripMenuItem();
            InfoMenu_AddFolder_Children = new ToolStripMenuItem();
            InfoMenu_AddTable = new ToolStripMenuItem();
            InfoMenu_AddAttachment = new ToolStripMenuItem();
            ProjectMenu_Separator3 = new ToolStripSeparator();
            ProjectMenuOfCollection = new ToolStripMenuItem();
            InfoMenu_Collection_Selected = new ToolStripMenuItem();
            InfoMenu_Collection_SameLevel = new ToolStripMenuItem();
            InfoMenu_Collection_Childs = new ToolStripMenuItem();
            InfoMenu_Collection_All = new ToolStripMenuItem();
            ProjectMenuOfBYD = new ToolStripMenuItem();
            InfoMenu_BYD_Selected = new ToolStripMenuItem();
            InfoMenu_BYD_SameLevel = new ToolStripMenuItem();
            InfoMenu_BYD_Childs = new ToolStripMenuItem();
            InfoMenu_OriginalReocrd = new ToolStripMenuItem();
            InfoMenu_OriginalReocrd_Selected = new ToolStripMenuItem();
            InfoMenu_OriginalReocrd_SameLevel = new ToolStripMenuItem();
            InfoMenu_OriginalReocrd_Childs = new ToolStripMenuItem();
            InfoMenu_OriginalReocrd_All = new ToolStripMenuItem();
            InfoMenu_ReNumber = new ToolStripMenuItem();
            ProjectMenu_Separator4 = new ToolStripSeparator();
            InfoMenu_ImportTable = new ToolStripMenuItem();
            InfoMenu_Export = new ToolStripMenuItem();
            InfoMenu_Export_Excel = new ToolStripMenuItem();
            InfoMenu_Export_PDF = new ToolStripMenuItem();
            ProjectMenu_Separator5 = new ToolStripSeparator();
            InfoMenu_SaveLi = new ToolStripMenuItem();
            InfoMenu_ShareTable = new ToolStripMenuItem();
            InfoMenu_UploadLies = new ToolStripMenuItem();
            InfoMenu_EditNode = new ToolStripMenuItem();
            SubInfoMenu_Delete = new ToolStripMenuItem();
            SubInfoMenu_Export = new ToolStripMenuItem();
            SubInfoMenu_Export_Excel = new ToolStripMenuItem();
            SubInfoMenu_Export_Pdf = new ToolStripMenuItem();
            Tool_Create = new ToolStripButton();
            Tool_ProjectsManager = new ToolStripButton();
            Tool_Separator1 = new ToolStripSeparator();
            ToolMoveUp = new ToolStripButton();
            ToolMoveDown = new ToolStripButton();
            ToolMoveLeft = new ToolStripButton();
            ToolMoveRight = new ToolStripButton();
            ToolExpand = new ToolStripButton();
            ToolCollapse = new ToolStripButton();
            Tool_Plan = new ToolStripButton();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            ProjectPanel.SuspendLayout();
            InfoMenu.SuspendLayout();
            ProjectPanel1.SuspendLayout();
            Tool.SuspendLayout();
            ProjectPanel2.SuspendLayout();
            SubTab.SuspendLayout();
            SubTabPage1.SuspendLayout();
            SubInfoMenu.SuspendLayout();
            SuspendLayout();
            // 
            // SplitContainer1
            // 
            SplitContainer1.Dock = DockStyle.Fill;
            SplitContainer1.Location = new System.Drawing.Point(0, 0);
            SplitContainer1.Name = "SplitContainer1";
            SplitContainer1.Orientation = Orientation.Horizontal;
            SplitContainer1.Panel1.Controls.Add(ProjectPanel);
            SplitContainer1.Panel1.Controls.Add(ProjectPanel1);
            SplitContainer1.Panel1.Controls.Add(ProjectPanel2);
            SplitContainer1.Panel2.Controls.Add(SubTab);
            SplitContainer1.Size = new System.Drawing.Size(280, 600);
            SplitContainer1.SplitterDistance = 450;
            SplitContainer1.TabIndex = 0;
            SplitContainer1.SplitterMoved += splitContainer1_SplitterMoved;
            // 
            // ProjectPanel
            // 
            ProjectPanel.Controls.Add(InfoTreeView);
            ProjectPanel.Controls.Add(ReLoadLinkLabel);
            ProjectPanel.Dock = DockStyle.Fill;
            ProjectPanel.Name = "ProjectPanel";
            ProjectPanel.TabIndex = 2;
            // 
            // InfoTreeView
            // 
            InfoTreeView.AllowDrop = true;
            InfoTreeView.ContextMenuStrip = InfoMenu;
            InfoTreeView.Dock = DockStyle.Fill;
            InfoTreeView.HideSelection = false;
            InfoTreeView.ImageList = TreeViewNodeImageList;
            InfoTreeView.Name = "InfoTreeView";
            InfoTreeView.TabIndex = 0;
            InfoTreeView.TreeNodeChanged += InfoTreeView_TreeNodeChanged;
            InfoTreeView.TreeNodeDoubleClick += InfoTreeView_TreeNodeDoubleClick;
            InfoTreeView.BeforeCollapse += InfoTreeView_BeforeCollapse;
            InfoTreeView.BeforeExpand += InfoTreeView_BeforeExpand;
            InfoTreeView.DragDrop += InfoTreeView_DragDrop;
            InfoTreeView.DragEnter += InfoTreeView_DragEnter;
            InfoTreeView.Enter += InfoTreeView_Enter;
            // 
            // InfoMenu
            // 
            InfoMenu.Items.AddRange(new ToolStripItem[] { InfoMenu_Root_EditProjectInfo, InfoMenu_Root_AddFolder, InfoMenu_Root_AddTable, InfoMenu_Root_Paste, InfoMenu_Root_Separator1, InfoMenu_Root_CopyProject, InfoMenu_Root_ExportProject, InfoMenu_FastAdd, InfoMenu_Separator1, InfoMenu_Copy, InfoMenu_Cut, InfoMenu_Paste, InfoMenu_Delete, ProjectMenu_Separator2, InfoMenu_AddFolder, InfoMenu_AddTable, InfoMenu_AddAttachment, ProjectMenu_Separator3, ProjectMenuOfCollection, ProjectMenuOfBYD, InfoMenu_OriginalReocrd, InfoMenu_ReNumber, ProjectMenu_Separator4, InfoMenu_ImportTable, InfoMenu_Export, ProjectMenu_Separator5, InfoMenu_SaveLi, InfoMenu_ShareTable, InfoMenu_UploadLies, InfoMenu_EditNode });
            InfoMenu.Name = "InfoMenu";
            InfoMenu.Opening += InfoMenu_Opening;
            InfoMenu.Closed += InfoMenu_Closed;
            InfoMenu_Root_EditProjectInfo.Name = "InfoMenu_Root_EditProjectInfo";
            InfoMenu_Root_EditProjectInfo.Text = "工程概况";
            InfoMenu_Root_EditProjectInfo.Click += InfoMenu_Root_EditProjectInfo_Click;
            InfoMenu_Root_AddFolder.Name = "InfoMenu_Root_AddFolder";
            InfoMenu_Root_AddFolder.Text = "新建文件夹";
            InfoMenu_Root_AddFolder.Click += InfoMenu_Root_AddFolder_Click;
            InfoMenu_Root_AddTable.Name = "InfoMenu_Root_AddTable";
            InfoMenu_Root_AddTable.Text = "添加表格";
            InfoMenu_Root_AddTable.Click += InfoMenu_Root_AddTable_Click;
            InfoMenu_Root_Paste.Name = "InfoMenu_Root_Paste";
            InfoMenu_Root_Paste.Text = "粘贴";
            InfoMenu_Root_Paste.Click += InfoMenu_Root_Paste_Click;
            InfoMenu_Root_Separator1.Name = "InfoMenu_Root_Separator1";
            InfoMenu_Root_CopyProject.Name = "InfoMenu_Root_CopyProject";
            InfoMenu_Root_CopyProject.Text = "复制工程";
            InfoMenu_Root_CopyProject.Click += InfoMenu_Root_CopyProject_Click;
            InfoMenu_Root_ExportProject.Name = "InfoMenu_Root_ExportProject";
            InfoMenu_Root_ExportProject.Text = "导出工程";
            InfoMenu_Root_ExportProject.Click += InfoMenu_Root_ExportProject_Click;
            InfoMenu_FastAdd.Name = "InfoMenu_FastAdd";
            InfoMenu_FastAdd.Text = "快速增加";
            InfoMenu_FastAdd.Click += InfoMenu_FastAdd_Click;
            InfoMenu_Separator1.Name = "InfoMenu_Separator1";
            InfoMenu_Copy.Name = "InfoMenu_Copy";
            InfoMenu_Copy.Text = "复制";
            InfoMenu_Copy.Click += InfoMenu_Copy_Click;
            InfoMenu_Cut.Name = "InfoMenu_Cut";
            InfoMenu_Cut.Text = "剪切";
            InfoMenu_Cut.Click += InfoMenu_Cut_Click;
            InfoMenu_Paste.Name = "InfoMenu_Paste";
            InfoMenu_Paste.Text = "粘贴";
            InfoMenu_Paste.Click += InfoMenu_Paste_Click;
            InfoMenu_Delete.Name = "InfoMenu_Delete";
            InfoMenu_Delete.Text = "删除";
            InfoMenu_Delete.Click += InfoMenu_Delete_Click;
            ProjectMenu_Separator2.Name = "ProjectMenu_Separator2";
            InfoMenu_AddFolder.Name = "InfoMenu_AddFolder";
            InfoMenu_AddFolder.Text = "新建文件夹";
            InfoMenu_AddFolder.DropDownItems.AddRange(new ToolStripItem[] { InfoMenu_AddFolder_SameLevel, InfoMenu_AddFolder_Children });
            InfoMenu_AddFolder_SameLevel.Name = "InfoMenu_AddFolder_SameLevel";
            InfoMenu_AddFolder_SameLevel.Text = "同级";
            InfoMenu_AddFolder_SameLevel.Click += InfoMenu_AddFolderOfSameLevel_Click;
            InfoMenu_AddFolder_Children.Name = "InfoMenu_AddFolder_Children";
            InfoMenu_AddFolder_Children.Text = "下级";
            InfoMenu_AddFolder_Children.Click += InfoMenu_AddFolderOfChildren_Click;
            InfoMenu_AddTable.Name = "InfoMenu_AddTable";
            InfoMenu_AddTable.Text = "添加表格";
            InfoMenu_AddTable.Click += InfoMenu_AddTable_Click;
            InfoMenu_AddAttachment.Name = "InfoMenu_AddAttachment";
            InfoMenu_AddAttachment.Text = "添加附件";
            InfoMenu_AddAttachment.Click += InfoMenu_AddAttachment_Click;
            ProjectMenu_Separator3.Name = "ProjectMenu_Separator3";
            ProjectMenuOfCollection.Name = "ProjectMenuOfCollection";
            ProjectMenuOfCollection.Text = "汇总";
            ProjectMenuOfCollection.DropDownItems.AddRange(new ToolStripItem[] { InfoMenu_Collection_Selected, InfoMenu_Collection_SameLevel, InfoMenu_Collection_Childs, InfoMenu_Collection_All });
            InfoMenu_Collection_Selected.Name = "InfoMenu_Collection_Selected";
            InfoMenu_Collection_Selected.Text = "选中的表格";
            InfoMenu_Collection_Selected.Click += InfoMenu_Collection_Selected_Click;
            InfoMenu_Collection_SameLevel.Name = "InfoMenu_Collection_SameLevel";
            InfoMenu_Collection_SameLevel.Text = "同级的表格";
            InfoMenu_Collection_SameLevel.Click += InfoMenu_Collection_SameLevel_Click;
            InfoMenu_Collection_Childs.Name = "InfoMenu_Collection_Childs";
            InfoMenu_Collection_Childs.Text = "下级的表格";
            InfoMenu_Collection_Childs.Click += InfoMenu_Collection_Childs_Click;
            InfoMenu_Collection_All.Name = "InfoMenu_Collection_All";
            InfoMenu_Collection_All.Text = "全部表格";
            InfoMenu_Collection_All.Click += InfoMenu_Collection_All_Click;
            ProjectMenuOfBYD.Name = "ProjectMenuOfBYD";
            ProjectMenuOfBYD.Text = "编制报验单";
            ProjectMenuOfBYD.DropDownItems.AddRange(new ToolStripItem[] { InfoMenu_BYD_Selected, InfoMenu_BYD_SameLevel, InfoMenu_BYD_Childs });
            InfoMenu_BYD_Selected.Name = "InfoMenu_BYD_Selected";
            InfoMenu_BYD_Selected.Text = "选中的表格";
            InfoMenu_BYD_Selected.Click += InfoMenu_BYD_Selected_Click;
            InfoMenu_BYD_SameLevel.Name = "InfoMenu_BYD_SameLevel";
            InfoMenu_BYD_SameLevel.Text = "同级的表格";
            InfoMenu_BYD_SameLevel.Click += InfoMenu_BYD_SameLevel_Click;
            InfoMenu_BYD_Childs.Name = "InfoMenu_BYD_Childs";
            InfoMenu_BYD_Childs.Text = "下级的表格";
            InfoMenu_BYD_Childs.Click += InfoMenu_BYD_Childs_Click;
            InfoMenu_OriginalReocrd.Name = "InfoMenu_OriginalReocrd";
            InfoMenu_OriginalReocrd.Text = "生成原始记录";
            InfoMenu_OriginalReocrd.DropDownItems.AddRange(new ToolStripItem[] { InfoMenu_OriginalReocrd_Selected, InfoMenu_OriginalReocrd_SameLevel, InfoMenu_OriginalReocrd_Childs, InfoMenu_OriginalReocrd_All });
            InfoMenu_OriginalReocrd_Selected.Name = "InfoMenu_OriginalReocrd_Selected";
            InfoMenu_OriginalReocrd_Selected.Text = "选中的表格";
            InfoMenu_OriginalReocrd_Selected.Click += InfoMenu_OriginalReocrd_Selected_Click;
            InfoMenu_OriginalReocrd_SameLevel.Name = "InfoMenu_OriginalReocrd_SameLevel";
            InfoMenu_OriginalReocrd_SameLevel.Text = "同级的表格";
            InfoMenu_OriginalReocrd_SameLevel.Click += InfoMenu_OriginalReocrd_SameLevel_Click;
            InfoMenu_OriginalReocrd_Childs.Name = "InfoMenu_OriginalReocrd_Childs";
            InfoMenu_OriginalReocrd_Childs.Text = "下级的表格";
            InfoMenu_OriginalReocrd_Childs.Click += InfoMenu_OriginalReocrd_Childs_Click;
            InfoMenu_OriginalReocrd_All.Name = "InfoMenu_OriginalReocrd_All";
            InfoMenu_OriginalReocrd_All.Text = "全部表格";
            InfoMenu_OriginalReocrd_All.Click += InfoMenu_OriginalReocrd_All_Click;
            InfoMenu_ReNumber.Name = "InfoMenu_ReNumber";
            InfoMenu_ReNumber.Text = "重新编号";
            InfoMenu_ReNumber.Click += InfoMenu_ReNumber_Click;
            ProjectMenu_Separator4.Name = "ProjectMenu_Separator4";
            InfoMenu_ImportTable.Name = "InfoMenu_ImportTable";
            InfoMenu_ImportTable.Text = "导入表格";
            InfoMenu_ImportTable.Click += InfoMenu_ImportTable_Click;
            InfoMenu_Export.Name = "InfoMenu_Export";
            InfoMenu_Export.Text = "导出";
            InfoMenu_Export.DropDownItems.AddRange(new ToolStripItem[] { InfoMenu_Export_Excel, InfoMenu_Export_PDF });
            InfoMenu_Export_Excel.Name = "InfoMenu_Export_Excel";
            InfoMenu_Export_Excel.Text = "导出Excel";
            InfoMenu_Export_Excel.Click += InfoMenu_Export_Excel_Click;
            InfoMenu_Export_PDF.Name = "InfoMenu_Export_PDF";
            InfoMenu_Export_PDF.Text = "导出PDF";
            InfoMenu_Export_PDF.Click += InfoMenu_Export_PDF_Click;
            ProjectMenu_Separator5.Name = "ProjectMenu_Separator5";
            InfoMenu_SaveLi.Name = "InfoMenu_SaveLi";
            InfoMenu_SaveLi.Text = "存为示例";
            InfoMenu_SaveLi.Click += InfoMenu_SaveLi_Click;
            InfoMenu_ShareTable.Name = "InfoMenu_ShareTable";
            InfoMenu_ShareTable.Text = "分享表格";
            InfoMenu_ShareTable.Click += InfoMenu_ShareTable_Click;
            InfoMenu_UploadLies.Name = "InfoMenu_UploadLies";
            InfoMenu_UploadLies.Text = "上传示例";
            InfoMenu_UploadLies.Click += InfoMenu_ShareTable_Click;
            InfoMenu_EditNode.Name = "InfoMenu_EditNode";
            InfoMenu_EditNode.Text = "属性";
            InfoMenu_EditNode.Click += InfoMenu_EditNode_Click;
            SubInfoMenu_Delete.Name = "SubInfoMenu_Delete";
            SubInfoMenu_Delete.Text = "删除";
            SubInfoMenu_Delete.Click += SubInfoMenu_Delete_Click;
            SubInfoMenu_Export.Name = "SubInfoMenu_Export";
            SubInfoMenu_Export.Text = "导出";
            SubInfoMenu_Export.DropDownItems.AddRange(new ToolStripItem[] { SubInfoMenu_Export_Excel, SubInfoMenu_Export_Pdf });
            SubInfoMenu_Export_Excel.Name = "SubInfoMenu_Export_Excel";
            SubInfoMenu_Export_Excel.Text = "导出Excel";
            SubInfoMenu_Export_Excel.Click += InfoMenu_Export_Excel_Click;
            SubInfoMenu_Export_Pdf.Name = "SubInfoMenu_Export_Pdf";
            SubInfoMenu_Export_Pdf.Text = "导出PDF";
            SubInfoMenu_Export_Pdf.Click += InfoMenu_Export_PDF_Click;
            Tool_Create.Name = "Tool_Create";
            Tool_Create.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Tool_Create.Text = "新建";
            Tool_Create.Click += Tool_Create_Click;
            Tool_ProjectsManager.Name = "Tool_ProjectsManager";
            Tool_ProjectsManager.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Tool_ProjectsManager.Text = "工程管理";
            Tool_ProjectsManager.Click += Tool_ProjectsManager_Click;
            Tool_Separator1.Name = "Tool_Separator1";
            ToolMoveUp.Name = "ToolMoveUp";
            ToolMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolMoveUp.Text = "上移";
            ToolMoveUp.Click += ToolMoveUp_Click;
            ToolMoveDown.Name = "ToolMoveDown";
            ToolMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolMoveDown.Text = "下移";
            ToolMoveDown.Click += ToolMoveDown_Click;
            ToolMoveLeft.Name = "ToolMoveLeft";
            ToolMoveLeft.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolMoveLeft.Text = "升级";
            ToolMoveLeft.Click += ToolMoveLeft_Click;
            ToolMoveRight.Name = "ToolMoveRight";
            ToolMoveRight.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolMoveRight.Text = "降级";
            ToolMoveRight.Click += ToolMoveRight_Click;
            ToolExpand.Name = "ToolExpand";
            ToolExpand.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolExpand.Text = "展开";
            ToolExpand.Click += ToolExpand_Click;
            ToolCollapse.Name = "ToolCollapse";
            ToolCollapse.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolCollapse.Text = "收缩";
            ToolCollapse.Click += ToolCollapse_Click;
            Tool_Plan.Name = "Tool_Plan";
            Tool_Plan.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Tool_Plan.Text = "计划";
            Tool_Plan.Click += Tool_Plan_Click;
            // 
            // TreeViewNodeImageList
            // 
            TreeViewNodeImageList.ColorDepth = ColorDepth.Depth32Bit;
            TreeViewNodeImageList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // ReLoadLinkLabel
            // 
            ReLoadLinkLabel.Dock = DockStyle.Fill;
            ReLoadLinkLabel.Name = "ReLoadLinkLabel";
            ReLoadLinkLabel.TabIndex = 1;
            ReLoadLinkLabel.TabStop = true;
            ReLoadLinkLabel.Text = "未打开工程，点击打开工程管理";
            ReLoadLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ReLoadLinkLabel.LinkClicked += ReLoadLinkLabel_LinkClicked;
            // 
            // ProjectPanel1
            // 
            ProjectPanel1.Controls.Add(Tool);
            ProjectPanel1.Dock = DockStyle.Top;
            ProjectPanel1.Name = "ProjectPanel1";
            ProjectPanel1.Size = new System.Drawing.Size(280, 25);
            ProjectPanel1.TabIndex = 1;
            // 
            // Tool
            // 
            Tool.Dock = DockStyle.Fill;
            Tool.GripStyle = ToolStripGripStyle.Hidden;
            Tool.Items.AddRange(new ToolStripItem[] { Tool_Create, Tool_ProjectsManager, Tool_Separator1, ToolMoveUp, ToolMoveDown, ToolMoveLeft, ToolMoveRight, ToolExpand, ToolCollapse, Tool_Plan });
            Tool.Name = "Tool";
            Tool.TabIndex = 0;
            // 
            // ProjectPanel2
            // 
            ProjectPanel2.Controls.Add(ProjectsComboBox);
            ProjectPanel2.Dock = DockStyle.Top;
            ProjectPanel2.Name = "ProjectPanel2";
            ProjectPanel2.Size = new System.Drawing.Size(280, 24);
            ProjectPanel2.TabIndex = 0;
            // 
            // ProjectsComboBox
            // 
            ProjectsComboBox.Dock = DockStyle.Fill;
            ProjectsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ProjectsComboBox.Name = "ProjectsComboBox";
            ProjectsComboBox.TabIndex = 0;
            ProjectsComboBox.SelectedIndexChanged += ProjectsComboBox_SelectedIndexChanged;
            // 
            // SubTab
            // 
            SubTab.Controls.Add(SubTabPage1);
            SubTab.Dock = DockStyle.Fill;
            SubTab.Name = "SubTab";
            SubTab.SelectedIndex = 0;
            SubTab.TabIndex = 0;
            // 
            // SubTabPage1
            // 
            SubTabPage1.Controls.Add(SubInfoTreeView);
            SubTabPage1.Name = "SubTabPage1";
            SubTabPage1.Text = "附表";
            SubTabPage1.UseVisualStyleBackColor = true;
            // 
            // SubInfoTreeView
            // 
            SubInfoTreeView.ContextMenuStrip = SubInfoMenu;
            SubInfoTreeView.Dock = DockStyle.Fill;
            SubInfoTreeView.HideSelection = false;
            SubInfoTreeView.ImageList = TreeViewNodeImageList;
            SubInfoTreeView.Name = "SubInfoTreeView";
            SubInfoTreeView.TabIndex = 0;
            SubInfoTreeView.TreeNodeChanged += SubInfoTreeView_TreeNodeChanged;
            // 
            // SubInfoMenu
            // 
            SubInfoMenu.Items.AddRange(new ToolStripItem[] { SubInfoMenu_Delete, SubInfoMenu_Export });
            SubInfoMenu.Name = "SubInfoMenu";
            // 
            // ProjectForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(280, 600);
            Controls.Add(SplitContainer1);
            Name = "ProjectForm";
            Text = "工程";
            Shown += ProjectForm_Shown;
            FormClosing += ProjectForm_FormClosing;
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            SplitContainer1.ResumeLayout(false);
            ProjectPanel.ResumeLayout(false);
            InfoMenu.ResumeLayout(false);
            ProjectPanel1.ResumeLayout(false);
            ProjectPanel1.PerformLayout();
            Tool.ResumeLayout(false);
            Tool.PerformLayout();
            ProjectPanel2.ResumeLayout(false);
            SubTab.ResumeLayout(false);
            SubTabPage1.ResumeLayout(false);
            SubInfoMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
