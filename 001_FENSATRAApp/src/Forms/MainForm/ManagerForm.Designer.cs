namespace FENSATRA.App.Forms.MainForm
{
    partial class ManagerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagerForm));
            this.TopPanel = new System.Windows.Forms.Panel();
            this.TopTool = new System.Windows.Forms.ToolStrip();
            this.TopToolOpenProject = new System.Windows.Forms.ToolStripButton();
            this.TopToolSaveProject = new System.Windows.Forms.ToolStripButton();
            this.TopToolEditProjectInfo = new System.Windows.Forms.ToolStripButton();
            this.TopToolCopyProjectNode = new System.Windows.Forms.ToolStripButton();
            this.TopToolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopToolFind = new System.Windows.Forms.ToolStripButton();
            this.TopToolCellDesign = new System.Windows.Forms.ToolStripButton();
            this.TopToolCutImage = new System.Windows.Forms.ToolStripButton();
            this.TopToolMark = new System.Windows.Forms.ToolStripButton();
            this.TopToolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopToolBuildOriginalRecord = new System.Windows.Forms.ToolStripButton();
            this.TopToolEditCapacity = new System.Windows.Forms.ToolStripButton();
            this.TopToolBaoYan = new System.Windows.Forms.ToolStripButton();
            this.TopToolCollect = new System.Windows.Forms.ToolStripButton();
            this.TopToolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopToolEditParameter = new System.Windows.Forms.ToolStripButton();
            this.TopToolEditRandom = new System.Windows.Forms.ToolStripButton();
            this.TopToolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TopToolPrint = new System.Windows.Forms.ToolStripButton();
            this.TopToolPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.TopToolBatchExportPdf = new System.Windows.Forms.ToolStripButton();
            this.TopToolSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.TopToolTemplateDownload = new System.Windows.Forms.ToolStripButton();
            this.TopToolBuy = new System.Windows.Forms.ToolStripButton();
            this.TopToolOnlineCourse = new System.Windows.Forms.ToolStripButton();
            this.TopToolService = new System.Windows.Forms.ToolStripButton();
            this.TopToolExit = new System.Windows.Forms.ToolStripButton();
            this.TopMenu = new System.Windows.Forms.MenuStrip();
            this.TopMenuOfFile = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfCreateProject = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfNewstProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFileOfSave = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFileOfPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfPrintView = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfPageSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFileOfProjectInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfCloseProject = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFileOfExit = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfBuildOriginalRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfEditRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfEditNode = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfBuildBYD = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfCellLock = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfCollectionAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateOfSystemTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfTemplateOfCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateOfOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateOfSave = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfFind = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfEditOfCut = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfUnDo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfReDo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfPasteWhat = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfEditOfSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfClear = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfClearOfText = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfClearOfImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfClearOfFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfClearOfFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfClearOfAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfEditOfInsertImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfInsertImageOfFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfInsertImageOfFloatImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfInsertImageOfCutImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfInsertImageOfSign1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfInsertImageOfSign2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfInsertImageOfSign3 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfEditOfRemoveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfCell = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFormatOfDate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfDateOfAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfDateOfClear = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFormatOfCheckbox = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfCheckboxOfAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfCheckboxOfRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfEditRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFormatOfStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfFormatOfSetCellBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystemOfSystemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystemOfDefaultProjectInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystemOftoolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfSystemOfAppRelation = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfChm = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfAppUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfOnlineCourse = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfAppGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ManagerPanel = new System.Windows.Forms.Panel();
            this.MainSplitContainer1 = new NY.Common.WinForm.UserControls.SplitContainer();
            this.Tab1 = new System.Windows.Forms.TabControl();
            this.TabPage11 = new System.Windows.Forms.TabPage();
            this.TabPage12 = new System.Windows.Forms.TabPage();
            this.MainSplitContainer2 = new NY.Common.WinForm.UserControls.SplitContainer();
            this.CellPanel = new System.Windows.Forms.Panel();
            this.CellFormPanel = new System.Windows.Forms.Panel();
            this.CellLinkManagerPanel1 = new System.Windows.Forms.Panel();
            this.CellLinkSetNameTextBox = new System.Windows.Forms.TextBox();
            this.CellLinkSetClearAllButton = new System.Windows.Forms.Button();
            this.CellLinkSetLabel = new System.Windows.Forms.Label();
            this.CellLinkSetReLinkButton = new System.Windows.Forms.Button();
            this.CellLinkSetClearButton = new System.Windows.Forms.Button();
            this.CellLinkManagerPanel2 = new System.Windows.Forms.Panel();
            this.Tab2 = new System.Windows.Forms.TabControl();
            this.TabPage21 = new System.Windows.Forms.TabPage();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusStripCopyRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.NotifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NotifyMenuOfOpenProjectFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyMenuOfOpenTemplateFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyMenuOfExit = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TopPanel.SuspendLayout();
            this.TopTool.SuspendLayout();
            this.TopMenu.SuspendLayout();
            this.ManagerPanel.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.Tab1.SuspendLayout();
            this.MainSplitContainer2.Panel1.SuspendLayout();
            this.MainSplitContainer2.Panel2.SuspendLayout();
            this.MainSplitContainer2.SuspendLayout();
            this.CellPanel.SuspendLayout();
            this.CellLinkManagerPanel1.SuspendLayout();
            this.Tab2.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.NotifyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.SystemColors.Control;
            this.TopPanel.Controls.Add(this.TopTool);
            this.TopPanel.Controls.Add(this.TopMenu);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(1354, 87);
            this.TopPanel.TabIndex = 1;
            this.TopPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TopPanel_Paint);
            // 
            // TopTool
            // 
            this.TopTool.AutoSize = false;
            this.TopTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TopTool.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.TopTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopToolOpenProject,
            this.TopToolSaveProject,
            this.TopToolEditProjectInfo,
            this.TopToolCopyProjectNode,
            this.TopToolSeparator1,
            this.TopToolFind,
            this.TopToolCellDesign,
            this.TopToolCutImage,
            this.TopToolMark,
            this.TopToolSeparator2,
            this.TopToolBuildOriginalRecord,
            this.TopToolEditCapacity,
            this.TopToolBaoYan,
            this.TopToolCollect,
            this.TopToolSeparator3,
            this.TopToolEditParameter,
            this.TopToolEditRandom,
            this.TopToolSeparator4,
            this.TopToolPrint,
            this.TopToolPrintPreview,
            this.TopToolBatchExportPdf,
            this.TopToolSeparator5,
            this.TopToolTemplateDownload,
            this.TopToolBuy,
            this.TopToolOnlineCourse,
            this.TopToolService,
            this.TopToolExit});
            this.TopTool.Location = new System.Drawing.Point(0, 25);
            this.TopTool.Name = "TopTool";
            this.TopTool.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.TopTool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TopTool.Size = new System.Drawing.Size(1354, 60);
            this.TopTool.TabIndex = 2;
            this.TopTool.Text = "保存";
            // 
            // TopToolOpenProject
            // 
            this.TopToolOpenProject.Image = global::FENSATRA.App.Properties.Resources.opened_folder;
            this.TopToolOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolOpenProject.Name = "TopToolOpenProject";
            this.TopToolOpenProject.Size = new System.Drawing.Size(36, 52);
            this.TopToolOpenProject.Text = "打开";
            this.TopToolOpenProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolOpenProject.ToolTipText = "打开工程";
            this.TopToolOpenProject.Click += new System.EventHandler(this.TopToolOpenProject_Click);
            // 
            // TopToolSaveProject
            // 
            this.TopToolSaveProject.Image = global::FENSATRA.App.Properties.Resources.disk_save;
            this.TopToolSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolSaveProject.Name = "TopToolSaveProject";
            this.TopToolSaveProject.Size = new System.Drawing.Size(36, 52);
            this.TopToolSaveProject.Text = "保存";
            this.TopToolSaveProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolSaveProject.ToolTipText = "保存工程";
            this.TopToolSaveProject.Click += new System.EventHandler(this.TopToolSaveProject_Click);
            // 
            // TopToolEditProjectInfo
            // 
            this.TopToolEditProjectInfo.Image = global::FENSATRA.App.Properties.Resources.advancedsettings;
            this.TopToolEditProjectInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolEditProjectInfo.Name = "TopToolEditProjectInfo";
            this.TopToolEditProjectInfo.Size = new System.Drawing.Size(60, 52);
            this.TopToolEditProjectInfo.Text = "工程概况";
            this.TopToolEditProjectInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolEditProjectInfo.Click += new System.EventHandler(this.TopToolEditProjectInfo_Click);
            // 
            // TopToolCopyProjectNode
            // 
            this.TopToolCopyProjectNode.Image = global::FENSATRA.App.Properties.Resources.plus;
            this.TopToolCopyProjectNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolCopyProjectNode.Name = "TopToolCopyProjectNode";
            this.TopToolCopyProjectNode.Size = new System.Drawing.Size(48, 52);
            this.TopToolCopyProjectNode.Text = "快增加";
            this.TopToolCopyProjectNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolCopyProjectNode.ToolTipText = "快增加";
            this.TopToolCopyProjectNode.Click += new System.EventHandler(this.TopToolCopyProjectNode_Click);
            // 
            // TopToolSeparator1
            // 
            this.TopToolSeparator1.Name = "TopToolSeparator1";
            this.TopToolSeparator1.Size = new System.Drawing.Size(6, 55);
            // 
            // TopToolFind
            // 
            this.TopToolFind.Image = global::FENSATRA.App.Properties.Resources.search;
            this.TopToolFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolFind.Name = "TopToolFind";
            this.TopToolFind.Size = new System.Drawing.Size(36, 52);
            this.TopToolFind.Text = "查找";
            this.TopToolFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolFind.Click += new System.EventHandler(this.TopToolFind_Click);
            // 
            // TopToolCellDesign
            // 
            this.TopToolCellDesign.Image = global::FENSATRA.App.Properties.Resources.pencil;
            this.TopToolCellDesign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolCellDesign.Name = "TopToolCellDesign";
            this.TopToolCellDesign.Size = new System.Drawing.Size(36, 52);
            this.TopToolCellDesign.Text = "设计";
            this.TopToolCellDesign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolCellDesign.Click += new System.EventHandler(this.TopToolCellDesign_Click);
            // 
            // TopToolCutImage
            // 
            this.TopToolCutImage.Image = global::FENSATRA.App.Properties.Resources.screenshot;
            this.TopToolCutImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolCutImage.Name = "TopToolCutImage";
            this.TopToolCutImage.Size = new System.Drawing.Size(36, 52);
            this.TopToolCutImage.Text = "截图";
            this.TopToolCutImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolCutImage.Click += new System.EventHandler(this.TopToolCutImage_Click);
            // 
            // TopToolMark
            // 
            this.TopToolMark.Image = global::FENSATRA.App.Properties.Resources.a;
            this.TopToolMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolMark.Name = "TopToolMark";
            this.TopToolMark.Size = new System.Drawing.Size(36, 52);
            this.TopToolMark.Text = "字符";
            this.TopToolMark.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolMark.Click += new System.EventHandler(this.TopToolMark_Click);
            // 
            // TopToolSeparator2
            // 
            this.TopToolSeparator2.Name = "TopToolSeparator2";
            this.TopToolSeparator2.Size = new System.Drawing.Size(6, 55);
            // 
            // TopToolBuildOriginalRecord
            // 
            this.TopToolBuildOriginalRecord.Image = global::FENSATRA.App.Properties.Resources.view_details;
            this.TopToolBuildOriginalRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolBuildOriginalRecord.Name = "TopToolBuildOriginalRecord";
            this.TopToolBuildOriginalRecord.Size = new System.Drawing.Size(60, 52);
            this.TopToolBuildOriginalRecord.Text = "原始记录";
            this.TopToolBuildOriginalRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolBuildOriginalRecord.Click += new System.EventHandler(this.TopToolBuildOriginalRecord_Click);
            // 
            // TopToolEditCapacity
            // 
            this.TopToolEditCapacity.Image = global::FENSATRA.App.Properties.Resources.Dashboard;
            this.TopToolEditCapacity.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolEditCapacity.Name = "TopToolEditCapacity";
            this.TopToolEditCapacity.Size = new System.Drawing.Size(60, 52);
            this.TopToolEditCapacity.Text = "容量调整";
            this.TopToolEditCapacity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolEditCapacity.Click += new System.EventHandler(this.TopToolEditCapacity_Click);
            // 
            // TopToolBaoYan
            // 
            this.TopToolBaoYan.Image = global::FENSATRA.App.Properties.Resources.test;
            this.TopToolBaoYan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolBaoYan.Name = "TopToolBaoYan";
            this.TopToolBaoYan.Size = new System.Drawing.Size(36, 52);
            this.TopToolBaoYan.Text = "报验";
            this.TopToolBaoYan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolBaoYan.Click += new System.EventHandler(this.TopToolBaoYan_Click);
            // 
            // TopToolCollect
            // 
            this.TopToolCollect.Image = global::FENSATRA.App.Properties.Resources.parallel_tasks;
            this.TopToolCollect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolCollect.Name = "TopToolCollect";
            this.TopToolCollect.Size = new System.Drawing.Size(36, 52);
            this.TopToolCollect.Text = "汇总";
            this.TopToolCollect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolCollect.Click += new System.EventHandler(this.TopToolCollect_Click);
            // 
            // TopToolSeparator3
            // 
            this.TopToolSeparator3.Name = "TopToolSeparator3";
            this.TopToolSeparator3.Size = new System.Drawing.Size(6, 55);
            this.TopToolSeparator3.Visible = false;
            // 
            // TopToolEditParameter
            // 
            this.TopToolEditParameter.Image = global::FENSATRA.App.Properties.Resources.services;
            this.TopToolEditParameter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolEditParameter.Name = "TopToolEditParameter";
            this.TopToolEditParameter.Size = new System.Drawing.Size(60, 52);
            this.TopToolEditParameter.Text = "设置参数";
            this.TopToolEditParameter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolEditParameter.Click += new System.EventHandler(this.TopToolEditParameter_Click);
            // 
            // TopToolEditRandom
            // 
            this.TopToolEditRandom.Image = global::FENSATRA.App.Properties.Resources.calculator;
            this.TopToolEditRandom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolEditRandom.Name = "TopToolEditRandom";
            this.TopToolEditRandom.Size = new System.Drawing.Size(48, 52);
            this.TopToolEditRandom.Text = "示例数";
            this.TopToolEditRandom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolEditRandom.Click += new System.EventHandler(this.TopToolEditRandom_Click);
            // 
            // TopToolSeparator4
            // 
            this.TopToolSeparator4.Name = "TopToolSeparator4";
            this.TopToolSeparator4.Size = new System.Drawing.Size(6, 55);
            // 
            // TopToolPrint
            // 
            this.TopToolPrint.Image = global::FENSATRA.App.Properties.Resources.print;
            this.TopToolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolPrint.Name = "TopToolPrint";
            this.TopToolPrint.Size = new System.Drawing.Size(36, 52);
            this.TopToolPrint.Text = "打印";
            this.TopToolPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolPrint.Click += new System.EventHandler(this.TopToolPrint_Click);
            // 
            // TopToolPrintPreview
            // 
            this.TopToolPrintPreview.Image = global::FENSATRA.App.Properties.Resources.document_preview_print;
            this.TopToolPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolPrintPreview.Name = "TopToolPrintPreview";
            this.TopToolPrintPreview.Size = new System.Drawing.Size(60, 52);
            this.TopToolPrintPreview.Text = "打印预览";
            this.TopToolPrintPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolPrintPreview.Click += new System.EventHandler(this.TopToolPrintPreview_Click);
            // 
            // TopToolBatchExportPdf
            // 
            this.TopToolBatchExportPdf.Image = global::FENSATRA.App.Properties.Resources.envelope;
            this.TopToolBatchExportPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolBatchExportPdf.Name = "TopToolBatchExportPdf";
            this.TopToolBatchExportPdf.Size = new System.Drawing.Size(60, 52);
            this.TopToolBatchExportPdf.Text = "导出组卷";
            this.TopToolBatchExportPdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolBatchExportPdf.Click += new System.EventHandler(this.TopToolBatchExportPdf_Click);
            // 
            // TopToolSeparator5
            // 
            this.TopToolSeparator5.Name = "TopToolSeparator5";
            this.TopToolSeparator5.Size = new System.Drawing.Size(6, 55);
            // 
            // TopToolTemplateDownload
            // 
            this.TopToolTemplateDownload.Image = global::FENSATRA.App.Properties.Resources.download;
            this.TopToolTemplateDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolTemplateDownload.Name = "TopToolTemplateDownload";
            this.TopToolTemplateDownload.Size = new System.Drawing.Size(60, 52);
            this.TopToolTemplateDownload.Text = "模板下载";
            this.TopToolTemplateDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolTemplateDownload.ToolTipText = "模板下载";
            this.TopToolTemplateDownload.Click += new System.EventHandler(this.TopToolTemplateDownload_Click);
            // 
            // TopToolBuy
            // 
            this.TopToolBuy.Image = global::FENSATRA.App.Properties.Resources.shopping;
            this.TopToolBuy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolBuy.Name = "TopToolBuy";
            this.TopToolBuy.Size = new System.Drawing.Size(36, 52);
            this.TopToolBuy.Text = "购买";
            this.TopToolBuy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolBuy.Click += new System.EventHandler(this.TopToolBuy_Click);
            // 
            // TopToolOnlineCourse
            // 
            this.TopToolOnlineCourse.Image = global::FENSATRA.App.Properties.Resources.reading;
            this.TopToolOnlineCourse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolOnlineCourse.Name = "TopToolOnlineCourse";
            this.TopToolOnlineCourse.Size = new System.Drawing.Size(36, 52);
            this.TopToolOnlineCourse.Text = "教程";
            this.TopToolOnlineCourse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolOnlineCourse.Click += new System.EventHandler(this.TopToolOnlineCourse_Click);
            // 
            // TopToolService
            // 
            this.TopToolService.Image = global::FENSATRA.App.Properties.Resources.assistant;
            this.TopToolService.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolService.Name = "TopToolService";
            this.TopToolService.Size = new System.Drawing.Size(36, 52);
            this.TopToolService.Text = "客服";
            this.TopToolService.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolService.Click += new System.EventHandler(this.TopToolService_Click);
            // 
            // TopToolExit
            // 
            this.TopToolExit.Image = global::FENSATRA.App.Properties.Resources.logout;
            this.TopToolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopToolExit.Name = "TopToolExit";
            this.TopToolExit.Size = new System.Drawing.Size(36, 52);
            this.TopToolExit.Text = "退出";
            this.TopToolExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TopToolExit.Click += new System.EventHandler(this.TopToolExit_Click);
            // 
            // TopMenu
            // 
            this.TopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfFile,
            this.TopMenuOfTemplate,
            this.TopMenuOfEdit,
            this.TopMenuOfFormat,
            this.TopMenuOfSystem,
            this.TopMenuOfHelp});
            this.TopMenu.Location = new System.Drawing.Point(0, 0);
            this.TopMenu.Name = "TopMenu";
            this.TopMenu.Size = new System.Drawing.Size(1354, 25);
            this.TopMenu.TabIndex = 1;
            this.TopMenu.Text = "menuStrip1";
            // 
            // TopMenuOfFile
            // 
            this.TopMenuOfFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfFileOfCreateProject,
            this.TopMenuOfFileOfOpenProject,
            this.TopMenuOfFileOfNewstProjects,
            this.TopMenuOfFileOfSeparator1,
            this.TopMenuOfFileOfSave,
            this.TopMenuOfFileOfSaveAs,
            this.TopMenuOfFileOfSeparator2,
            this.TopMenuOfFileOfPrint,
            this.TopMenuOfFileOfPrintView,
            this.TopMenuOfFileOfPageSetting,
            this.TopMenuOfFileOfSeparator3,
            this.TopMenuOfFileOfProjectInfo,
            this.TopMenuOfFileOfCloseProject,
            this.TopMenuOfFileOfSeparator4,
            this.TopMenuOfFileOfExit,
            this.TopMenuOfFileOfBuildOriginalRecord,
            this.TopMenuOfFileOfEditRandom,
            this.TopMenuOfFileOfEditNode,
            this.TopMenuOfFileOfBuildBYD,
            this.TopMenuOfFileOfCellLock,
            this.TopMenuOfFileOfCollectionAll});
            this.TopMenuOfFile.Name = "TopMenuOfFile";
            this.TopMenuOfFile.Size = new System.Drawing.Size(61, 21);
            this.TopMenuOfFile.Text = "文件(&G)";
            // 
            // TopMenuOfFileOfCreateProject
            // 
            this.TopMenuOfFileOfCreateProject.Image = global::FENSATRA.App.Properties.Resources.document_new;
            this.TopMenuOfFileOfCreateProject.Name = "TopMenuOfFileOfCreateProject";
            this.TopMenuOfFileOfCreateProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.TopMenuOfFileOfCreateProject.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfCreateProject.Text = "新建工程";
            this.TopMenuOfFileOfCreateProject.Click += new System.EventHandler(this.TopMenuOfFileOfCreateProject_Click);
            // 
            // TopMenuOfFileOfOpenProject
            // 
            this.TopMenuOfFileOfOpenProject.Image = global::FENSATRA.App.Properties.Resources.open_file;
            this.TopMenuOfFileOfOpenProject.Name = "TopMenuOfFileOfOpenProject";
            this.TopMenuOfFileOfOpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.TopMenuOfFileOfOpenProject.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfOpenProject.Text = "打开工程";
            this.TopMenuOfFileOfOpenProject.Click += new System.EventHandler(this.TopMenuOfFileOfOpenProject_Click);
            // 
            // TopMenuOfFileOfNewstProjects
            // 
            this.TopMenuOfFileOfNewstProjects.Image = global::FENSATRA.App.Properties.Resources.Clock;
            this.TopMenuOfFileOfNewstProjects.Name = "TopMenuOfFileOfNewstProjects";
            this.TopMenuOfFileOfNewstProjects.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfNewstProjects.Text = "最近打开的工程";
            // 
            // TopMenuOfFileOfSeparator1
            // 
            this.TopMenuOfFileOfSeparator1.Name = "TopMenuOfFileOfSeparator1";
            this.TopMenuOfFileOfSeparator1.Size = new System.Drawing.Size(221, 6);
            // 
            // TopMenuOfFileOfSave
            // 
            this.TopMenuOfFileOfSave.Image = global::FENSATRA.App.Properties.Resources.disk_save;
            this.TopMenuOfFileOfSave.Name = "TopMenuOfFileOfSave";
            this.TopMenuOfFileOfSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.TopMenuOfFileOfSave.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfSave.Text = "保存";
            this.TopMenuOfFileOfSave.Click += new System.EventHandler(this.TopMenuOfFileOfSave_Click);
            // 
            // TopMenuOfFileOfSaveAs
            // 
            this.TopMenuOfFileOfSaveAs.Name = "TopMenuOfFileOfSaveAs";
            this.TopMenuOfFileOfSaveAs.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfSaveAs.Text = "另存为";
            this.TopMenuOfFileOfSaveAs.Click += new System.EventHandler(this.TopMenuOfFileOfSaveAs_Click);
            // 
            // TopMenuOfFileOfSeparator2
            // 
            this.TopMenuOfFileOfSeparator2.Name = "TopMenuOfFileOfSeparator2";
            this.TopMenuOfFileOfSeparator2.Size = new System.Drawing.Size(221, 6);
            // 
            // TopMenuOfFileOfPrint
            // 
            this.TopMenuOfFileOfPrint.Image = global::FENSATRA.App.Properties.Resources.printer;
            this.TopMenuOfFileOfPrint.Name = "TopMenuOfFileOfPrint";
            this.TopMenuOfFileOfPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.TopMenuOfFileOfPrint.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfPrint.Text = "打印";
            this.TopMenuOfFileOfPrint.Click += new System.EventHandler(this.TopMenuOfFileOfPrint_Click);
            // 
            // TopMenuOfFileOfPrintView
            // 
            this.TopMenuOfFileOfPrintView.Image = global::FENSATRA.App.Properties.Resources.document_preview_print;
            this.TopMenuOfFileOfPrintView.Name = "TopMenuOfFileOfPrintView";
            this.TopMenuOfFileOfPrintView.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfPrintView.Text = "打印预览";
            this.TopMenuOfFileOfPrintView.Click += new System.EventHandler(this.TopMenuOfFileOfPrintView_Click);
            // 
            // TopMenuOfFileOfPageSetting
            // 
            this.TopMenuOfFileOfPageSetting.Name = "TopMenuOfFileOfPageSetting";
            this.TopMenuOfFileOfPageSetting.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.TopMenuOfFileOfPageSetting.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfPageSetting.Text = "页面设置";
            this.TopMenuOfFileOfPageSetting.Click += new System.EventHandler(this.TopMenuOfFileOfPageSetting_Click);
            // 
            // TopMenuOfFileOfSeparator3
            // 
            this.TopMenuOfFileOfSeparator3.Name = "TopMenuOfFileOfSeparator3";
            this.TopMenuOfFileOfSeparator3.Size = new System.Drawing.Size(221, 6);
            // 
            // TopMenuOfFileOfProjectInfo
            // 
            this.TopMenuOfFileOfProjectInfo.Image = global::FENSATRA.App.Properties.Resources.advancedsettings;
            this.TopMenuOfFileOfProjectInfo.Name = "TopMenuOfFileOfProjectInfo";
            this.TopMenuOfFileOfProjectInfo.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfProjectInfo.Text = "工程概况";
            this.TopMenuOfFileOfProjectInfo.Click += new System.EventHandler(this.TopMenuOfFileOfProjectInfo_Click);
            // 
            // TopMenuOfFileOfCloseProject
            // 
            this.TopMenuOfFileOfCloseProject.Name = "TopMenuOfFileOfCloseProject";
            this.TopMenuOfFileOfCloseProject.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfCloseProject.Text = "关闭工程";
            this.TopMenuOfFileOfCloseProject.Click += new System.EventHandler(this.TopMenuOfFileOfCloseProject_Click);
            // 
            // TopMenuOfFileOfSeparator4
            // 
            this.TopMenuOfFileOfSeparator4.Name = "TopMenuOfFileOfSeparator4";
            this.TopMenuOfFileOfSeparator4.Size = new System.Drawing.Size(221, 6);
            // 
            // TopMenuOfFileOfExit
            // 
            this.TopMenuOfFileOfExit.Image = global::FENSATRA.App.Properties.Resources.exit_out;
            this.TopMenuOfFileOfExit.Name = "TopMenuOfFileOfExit";
            this.TopMenuOfFileOfExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.TopMenuOfFileOfExit.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfExit.Text = "退出";
            this.TopMenuOfFileOfExit.Click += new System.EventHandler(this.TopMenuOfFileOfExit_Click);
            // 
            // TopMenuOfFileOfBuildOriginalRecord
            // 
            this.TopMenuOfFileOfBuildOriginalRecord.Name = "TopMenuOfFileOfBuildOriginalRecord";
            this.TopMenuOfFileOfBuildOriginalRecord.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.TopMenuOfFileOfBuildOriginalRecord.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfBuildOriginalRecord.Text = "原始记录快捷键";
            this.TopMenuOfFileOfBuildOriginalRecord.Visible = false;
            this.TopMenuOfFileOfBuildOriginalRecord.Click += new System.EventHandler(this.TopMenuOfFileOfBuildOriginalRecord_Click);
            // 
            // TopMenuOfFileOfEditRandom
            // 
            this.TopMenuOfFileOfEditRandom.Name = "TopMenuOfFileOfEditRandom";
            this.TopMenuOfFileOfEditRandom.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.TopMenuOfFileOfEditRandom.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfEditRandom.Text = "示例数快捷键";
            this.TopMenuOfFileOfEditRandom.Visible = false;
            this.TopMenuOfFileOfEditRandom.Click += new System.EventHandler(this.TopMenuOfFileOfEditRandom_Click);
            // 
            // TopMenuOfFileOfEditNode
            // 
            this.TopMenuOfFileOfEditNode.Name = "TopMenuOfFileOfEditNode";
            this.TopMenuOfFileOfEditNode.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.TopMenuOfFileOfEditNode.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfEditNode.Text = "修改属性快捷键";
            this.TopMenuOfFileOfEditNode.Visible = false;
            this.TopMenuOfFileOfEditNode.Click += new System.EventHandler(this.TopMenuOfFileOfEditNode_Click);
            // 
            // TopMenuOfFileOfBuildBYD
            // 
            this.TopMenuOfFileOfBuildBYD.Name = "TopMenuOfFileOfBuildBYD";
            this.TopMenuOfFileOfBuildBYD.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.TopMenuOfFileOfBuildBYD.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfBuildBYD.Text = "生成报验单快捷键";
            this.TopMenuOfFileOfBuildBYD.Visible = false;
            this.TopMenuOfFileOfBuildBYD.Click += new System.EventHandler(this.TopMenuOfFileOfBuildBYD_Click);
            // 
            // TopMenuOfFileOfCellLock
            // 
            this.TopMenuOfFileOfCellLock.Name = "TopMenuOfFileOfCellLock";
            this.TopMenuOfFileOfCellLock.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K)));
            this.TopMenuOfFileOfCellLock.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfCellLock.Text = "锁定解锁cell快捷键";
            this.TopMenuOfFileOfCellLock.Visible = false;
            this.TopMenuOfFileOfCellLock.Click += new System.EventHandler(this.TopMenuOfFileOfCellLock_Click);
            // 
            // TopMenuOfFileOfCollectionAll
            // 
            this.TopMenuOfFileOfCollectionAll.Name = "TopMenuOfFileOfCollectionAll";
            this.TopMenuOfFileOfCollectionAll.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.TopMenuOfFileOfCollectionAll.Size = new System.Drawing.Size(224, 22);
            this.TopMenuOfFileOfCollectionAll.Text = "汇总所有表格";
            this.TopMenuOfFileOfCollectionAll.Visible = false;
            this.TopMenuOfFileOfCollectionAll.Click += new System.EventHandler(this.TopMenuOfFileOfCollectionAll_Click);
            // 
            // TopMenuOfTemplate
            // 
            this.TopMenuOfTemplate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfTemplateOfSystemTemplate,
            this.TopMenuOfTemplateSeparator1,
            this.TopMenuOfTemplateOfCreate,
            this.TopMenuOfTemplateOfOpen,
            this.TopMenuOfTemplateOfSave});
            this.TopMenuOfTemplate.Name = "TopMenuOfTemplate";
            this.TopMenuOfTemplate.Size = new System.Drawing.Size(64, 21);
            this.TopMenuOfTemplate.Text = "模板(&M)";
            // 
            // TopMenuOfTemplateOfSystemTemplate
            // 
            this.TopMenuOfTemplateOfSystemTemplate.Name = "TopMenuOfTemplateOfSystemTemplate";
            this.TopMenuOfTemplateOfSystemTemplate.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfTemplateOfSystemTemplate.Text = "系统模板";
            this.TopMenuOfTemplateOfSystemTemplate.Click += new System.EventHandler(this.TopMenuOfTemplateOfSystemTemplate_Click);
            // 
            // TopMenuOfTemplateSeparator1
            // 
            this.TopMenuOfTemplateSeparator1.Name = "TopMenuOfTemplateSeparator1";
            this.TopMenuOfTemplateSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // TopMenuOfTemplateOfCreate
            // 
            this.TopMenuOfTemplateOfCreate.Name = "TopMenuOfTemplateOfCreate";
            this.TopMenuOfTemplateOfCreate.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfTemplateOfCreate.Text = "新建模板";
            this.TopMenuOfTemplateOfCreate.Click += new System.EventHandler(this.TopMenuOfTemplateOfCreate_Click);
            // 
            // TopMenuOfTemplateOfOpen
            // 
            this.TopMenuOfTemplateOfOpen.Name = "TopMenuOfTemplateOfOpen";
            this.TopMenuOfTemplateOfOpen.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfTemplateOfOpen.Text = "打开模板";
            this.TopMenuOfTemplateOfOpen.Click += new System.EventHandler(this.TopMenuOfTemplateOfOpen_Click);
            // 
            // TopMenuOfTemplateOfSave
            // 
            this.TopMenuOfTemplateOfSave.Name = "TopMenuOfTemplateOfSave";
            this.TopMenuOfTemplateOfSave.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfTemplateOfSave.Text = "保存模板";
            this.TopMenuOfTemplateOfSave.Click += new System.EventHandler(this.TopMenuOfTemplateOfSave_Click);
            // 
            // TopMenuOfEdit
            // 
            this.TopMenuOfEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfEditOfReplace,
            this.TopMenuOfEditOfFind,
            this.TopMenuOfEditOfStripSeparator1,
            this.TopMenuOfEditOfCut,
            this.TopMenuOfEditOfCopy,
            this.TopMenuOfEditOfPaste,
            this.TopMenuOfEditOfUnDo,
            this.TopMenuOfEditOfReDo,
            this.TopMenuOfEditOfPasteWhat,
            this.TopMenuOfEditOfStripSeparator2,
            this.TopMenuOfEditOfSelectAll,
            this.TopMenuOfEditOfClear,
            this.TopMenuOfEditOfSeparator3,
            this.TopMenuOfEditOfInsertImage,
            this.TopMenuOfEditOfRemoveImage});
            this.TopMenuOfEdit.Name = "TopMenuOfEdit";
            this.TopMenuOfEdit.Size = new System.Drawing.Size(59, 21);
            this.TopMenuOfEdit.Text = "编辑(&E)";
            // 
            // TopMenuOfEditOfReplace
            // 
            this.TopMenuOfEditOfReplace.Name = "TopMenuOfEditOfReplace";
            this.TopMenuOfEditOfReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.TopMenuOfEditOfReplace.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfReplace.Text = "替换";
            this.TopMenuOfEditOfReplace.Click += new System.EventHandler(this.TopMenuOfEditOfReplace_Click);
            // 
            // TopMenuOfEditOfFind
            // 
            this.TopMenuOfEditOfFind.Name = "TopMenuOfEditOfFind";
            this.TopMenuOfEditOfFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.TopMenuOfEditOfFind.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfFind.Text = "查找";
            this.TopMenuOfEditOfFind.Click += new System.EventHandler(this.TopMenuOfEditOfFind_Click);
            // 
            // TopMenuOfEditOfStripSeparator1
            // 
            this.TopMenuOfEditOfStripSeparator1.Name = "TopMenuOfEditOfStripSeparator1";
            this.TopMenuOfEditOfStripSeparator1.Size = new System.Drawing.Size(165, 6);
            // 
            // TopMenuOfEditOfCut
            // 
            this.TopMenuOfEditOfCut.Name = "TopMenuOfEditOfCut";
            this.TopMenuOfEditOfCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.TopMenuOfEditOfCut.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfCut.Text = "剪切";
            this.TopMenuOfEditOfCut.Click += new System.EventHandler(this.TopMenuOfEditOfCut_Click);
            // 
            // TopMenuOfEditOfCopy
            // 
            this.TopMenuOfEditOfCopy.Name = "TopMenuOfEditOfCopy";
            this.TopMenuOfEditOfCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.TopMenuOfEditOfCopy.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfCopy.Text = "复制";
            this.TopMenuOfEditOfCopy.Click += new System.EventHandler(this.TopMenuOfEditOfCopy_Click);
            // 
            // TopMenuOfEditOfPaste
            // 
            this.TopMenuOfEditOfPaste.Name = "TopMenuOfEditOfPaste";
            this.TopMenuOfEditOfPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.TopMenuOfEditOfPaste.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfPaste.Text = "粘贴";
            this.TopMenuOfEditOfPaste.Click += new System.EventHandler(this.TopMenuOfEditOfPaste_Click);
            // 
            // TopMenuOfEditOfUnDo
            // 
            this.TopMenuOfEditOfUnDo.Name = "TopMenuOfEditOfUnDo";
            this.TopMenuOfEditOfUnDo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.TopMenuOfEditOfUnDo.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfUnDo.Text = "撤消";
            this.TopMenuOfEditOfUnDo.Click += new System.EventHandler(this.TopMenuOfEditOfUnDo_Click);
            // 
            // TopMenuOfEditOfReDo
            // 
            this.TopMenuOfEditOfReDo.Name = "TopMenuOfEditOfReDo";
            this.TopMenuOfEditOfReDo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.TopMenuOfEditOfReDo.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfReDo.Text = "恢复";
            this.TopMenuOfEditOfReDo.Click += new System.EventHandler(this.TopMenuOfEditOfReDo_Click);
            // 
            // TopMenuOfEditOfPasteWhat
            // 
            this.TopMenuOfEditOfPasteWhat.Name = "TopMenuOfEditOfPasteWhat";
            this.TopMenuOfEditOfPasteWhat.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfPasteWhat.Text = "选择性粘贴";
            this.TopMenuOfEditOfPasteWhat.Click += new System.EventHandler(this.TopMenuOfEditOfPasteWhat_Click);
            // 
            // TopMenuOfEditOfStripSeparator2
            // 
            this.TopMenuOfEditOfStripSeparator2.Name = "TopMenuOfEditOfStripSeparator2";
            this.TopMenuOfEditOfStripSeparator2.Size = new System.Drawing.Size(165, 6);
            // 
            // TopMenuOfEditOfSelectAll
            // 
            this.TopMenuOfEditOfSelectAll.Name = "TopMenuOfEditOfSelectAll";
            this.TopMenuOfEditOfSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.TopMenuOfEditOfSelectAll.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfSelectAll.Text = "全选";
            this.TopMenuOfEditOfSelectAll.Click += new System.EventHandler(this.TopMenuOfEditOfSelectAll_Click);
            // 
            // TopMenuOfEditOfClear
            // 
            this.TopMenuOfEditOfClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfEditOfClearOfText,
            this.TopMenuOfEditOfClearOfImage,
            this.TopMenuOfEditOfClearOfFormula,
            this.TopMenuOfEditOfClearOfFormat,
            this.TopMenuOfEditOfClearOfAll});
            this.TopMenuOfEditOfClear.Name = "TopMenuOfEditOfClear";
            this.TopMenuOfEditOfClear.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfClear.Text = "清除";
            // 
            // TopMenuOfEditOfClearOfText
            // 
            this.TopMenuOfEditOfClearOfText.Name = "TopMenuOfEditOfClearOfText";
            this.TopMenuOfEditOfClearOfText.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfEditOfClearOfText.Text = "清除文字";
            this.TopMenuOfEditOfClearOfText.Click += new System.EventHandler(this.TopMenuOfEditOfClearOfText_Click);
            // 
            // TopMenuOfEditOfClearOfImage
            // 
            this.TopMenuOfEditOfClearOfImage.Name = "TopMenuOfEditOfClearOfImage";
            this.TopMenuOfEditOfClearOfImage.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfEditOfClearOfImage.Text = "清除图像";
            this.TopMenuOfEditOfClearOfImage.Click += new System.EventHandler(this.TopMenuOfEditOfClearOfImage_Click);
            // 
            // TopMenuOfEditOfClearOfFormula
            // 
            this.TopMenuOfEditOfClearOfFormula.Name = "TopMenuOfEditOfClearOfFormula";
            this.TopMenuOfEditOfClearOfFormula.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfEditOfClearOfFormula.Text = "清除公式";
            this.TopMenuOfEditOfClearOfFormula.Click += new System.EventHandler(this.TopMenuOfEditOfClearOfFormula_Click);
            // 
            // TopMenuOfEditOfClearOfFormat
            // 
            this.TopMenuOfEditOfClearOfFormat.Name = "TopMenuOfEditOfClearOfFormat";
            this.TopMenuOfEditOfClearOfFormat.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfEditOfClearOfFormat.Text = "清除格式";
            this.TopMenuOfEditOfClearOfFormat.Click += new System.EventHandler(this.TopMenuOfEditOfClearOfFormat_Click);
            // 
            // TopMenuOfEditOfClearOfAll
            // 
            this.TopMenuOfEditOfClearOfAll.Name = "TopMenuOfEditOfClearOfAll";
            this.TopMenuOfEditOfClearOfAll.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfEditOfClearOfAll.Text = "清除全部";
            this.TopMenuOfEditOfClearOfAll.Click += new System.EventHandler(this.TopMenuOfEditOfClearOfAll_Click);
            // 
            // TopMenuOfEditOfSeparator3
            // 
            this.TopMenuOfEditOfSeparator3.Name = "TopMenuOfEditOfSeparator3";
            this.TopMenuOfEditOfSeparator3.Size = new System.Drawing.Size(165, 6);
            // 
            // TopMenuOfEditOfInsertImage
            // 
            this.TopMenuOfEditOfInsertImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfEditOfInsertImageOfFromFile,
            this.TopMenuOfEditOfInsertImageOfFloatImage,
            this.TopMenuOfEditOfInsertImageOfCutImage,
            this.TopMenuOfEditOfInsertImageOfSign1,
            this.TopMenuOfEditOfInsertImageOfSign2,
            this.TopMenuOfEditOfInsertImageOfSign3});
            this.TopMenuOfEditOfInsertImage.Name = "TopMenuOfEditOfInsertImage";
            this.TopMenuOfEditOfInsertImage.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfInsertImage.Text = "插入图形";
            // 
            // TopMenuOfEditOfInsertImageOfFromFile
            // 
            this.TopMenuOfEditOfInsertImageOfFromFile.Name = "TopMenuOfEditOfInsertImageOfFromFile";
            this.TopMenuOfEditOfInsertImageOfFromFile.Size = new System.Drawing.Size(124, 26);
            this.TopMenuOfEditOfInsertImageOfFromFile.Text = "来自文件";
            this.TopMenuOfEditOfInsertImageOfFromFile.Click += new System.EventHandler(this.TopMenuOfEditOfInsertImageOfFromFile_Click);
            // 
            // TopMenuOfEditOfInsertImageOfFloatImage
            // 
            this.TopMenuOfEditOfInsertImageOfFloatImage.Name = "TopMenuOfEditOfInsertImageOfFloatImage";
            this.TopMenuOfEditOfInsertImageOfFloatImage.Size = new System.Drawing.Size(124, 26);
            this.TopMenuOfEditOfInsertImageOfFloatImage.Text = "浮动图片";
            this.TopMenuOfEditOfInsertImageOfFloatImage.Click += new System.EventHandler(this.TopMenuOfEditOfInsertImageOfFloatImage_Click);
            // 
            // TopMenuOfEditOfInsertImageOfCutImage
            // 
            this.TopMenuOfEditOfInsertImageOfCutImage.Name = "TopMenuOfEditOfInsertImageOfCutImage";
            this.TopMenuOfEditOfInsertImageOfCutImage.Size = new System.Drawing.Size(124, 26);
            this.TopMenuOfEditOfInsertImageOfCutImage.Text = "截取图片";
            this.TopMenuOfEditOfInsertImageOfCutImage.Click += new System.EventHandler(this.TopMenuOfEditOfInsertImageOfCutImage_Click);
            // 
            // TopMenuOfEditOfInsertImageOfSign1
            // 
            this.TopMenuOfEditOfInsertImageOfSign1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F);
            this.TopMenuOfEditOfInsertImageOfSign1.Name = "TopMenuOfEditOfInsertImageOfSign1";
            this.TopMenuOfEditOfInsertImageOfSign1.Size = new System.Drawing.Size(124, 26);
            this.TopMenuOfEditOfInsertImageOfSign1.Text = "△";
            this.TopMenuOfEditOfInsertImageOfSign1.Click += new System.EventHandler(this.TopMenuOfEditOfInsertImageOfSign1_Click);
            // 
            // TopMenuOfEditOfInsertImageOfSign2
            // 
            this.TopMenuOfEditOfInsertImageOfSign2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F);
            this.TopMenuOfEditOfInsertImageOfSign2.Name = "TopMenuOfEditOfInsertImageOfSign2";
            this.TopMenuOfEditOfInsertImageOfSign2.Size = new System.Drawing.Size(124, 26);
            this.TopMenuOfEditOfInsertImageOfSign2.Text = "○";
            this.TopMenuOfEditOfInsertImageOfSign2.Click += new System.EventHandler(this.TopMenuOfEditOfInsertImageOfSign2_Click);
            // 
            // TopMenuOfEditOfInsertImageOfSign3
            // 
            this.TopMenuOfEditOfInsertImageOfSign3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F);
            this.TopMenuOfEditOfInsertImageOfSign3.Name = "TopMenuOfEditOfInsertImageOfSign3";
            this.TopMenuOfEditOfInsertImageOfSign3.Size = new System.Drawing.Size(124, 26);
            this.TopMenuOfEditOfInsertImageOfSign3.Text = "□";
            this.TopMenuOfEditOfInsertImageOfSign3.Click += new System.EventHandler(this.TopMenuOfEditOfInsertImageOfSign3_Click);
            // 
            // TopMenuOfEditOfRemoveImage
            // 
            this.TopMenuOfEditOfRemoveImage.Name = "TopMenuOfEditOfRemoveImage";
            this.TopMenuOfEditOfRemoveImage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.TopMenuOfEditOfRemoveImage.Size = new System.Drawing.Size(168, 22);
            this.TopMenuOfEditOfRemoveImage.Text = "删除图形";
            this.TopMenuOfEditOfRemoveImage.Click += new System.EventHandler(this.TopMenuOfEditOfRemoveImage_Click);
            // 
            // TopMenuOfFormat
            // 
            this.TopMenuOfFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfFormatOfCell,
            this.TopMenuOfFormatOfStripSeparator1,
            this.TopMenuOfFormatOfDate,
            this.TopMenuOfFormatOfStripSeparator2,
            this.TopMenuOfFormatOfCheckbox,
            this.TopMenuOfFormatOfEditRemark,
            this.TopMenuOfFormatOfStripSeparator3,
            this.TopMenuOfFormatOfSetCellBackground});
            this.TopMenuOfFormat.Name = "TopMenuOfFormat";
            this.TopMenuOfFormat.Size = new System.Drawing.Size(60, 21);
            this.TopMenuOfFormat.Text = "格式(&C)";
            // 
            // TopMenuOfFormatOfCell
            // 
            this.TopMenuOfFormatOfCell.Name = "TopMenuOfFormatOfCell";
            this.TopMenuOfFormatOfCell.Size = new System.Drawing.Size(172, 22);
            this.TopMenuOfFormatOfCell.Text = "单元格式属性";
            this.TopMenuOfFormatOfCell.Click += new System.EventHandler(this.TopMenuOfFormatOfCell_Click);
            // 
            // TopMenuOfFormatOfStripSeparator1
            // 
            this.TopMenuOfFormatOfStripSeparator1.Name = "TopMenuOfFormatOfStripSeparator1";
            this.TopMenuOfFormatOfStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // TopMenuOfFormatOfDate
            // 
            this.TopMenuOfFormatOfDate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfFormatOfDateOfAdd,
            this.TopMenuOfFormatOfDateOfClear});
            this.TopMenuOfFormatOfDate.Name = "TopMenuOfFormatOfDate";
            this.TopMenuOfFormatOfDate.Size = new System.Drawing.Size(172, 22);
            this.TopMenuOfFormatOfDate.Text = "日期格式设置";
            // 
            // TopMenuOfFormatOfDateOfAdd
            // 
            this.TopMenuOfFormatOfDateOfAdd.Name = "TopMenuOfFormatOfDateOfAdd";
            this.TopMenuOfFormatOfDateOfAdd.Size = new System.Drawing.Size(148, 22);
            this.TopMenuOfFormatOfDateOfAdd.Text = "设置日期格式";
            this.TopMenuOfFormatOfDateOfAdd.Click += new System.EventHandler(this.TopMenuOfFormatOfDateOfAdd_Click);
            // 
            // TopMenuOfFormatOfDateOfClear
            // 
            this.TopMenuOfFormatOfDateOfClear.Name = "TopMenuOfFormatOfDateOfClear";
            this.TopMenuOfFormatOfDateOfClear.Size = new System.Drawing.Size(148, 22);
            this.TopMenuOfFormatOfDateOfClear.Text = "取消日期格式";
            this.TopMenuOfFormatOfDateOfClear.Click += new System.EventHandler(this.TopMenuOfFormatOfDateOfClear_Click);
            // 
            // TopMenuOfFormatOfStripSeparator2
            // 
            this.TopMenuOfFormatOfStripSeparator2.Name = "TopMenuOfFormatOfStripSeparator2";
            this.TopMenuOfFormatOfStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // TopMenuOfFormatOfCheckbox
            // 
            this.TopMenuOfFormatOfCheckbox.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfFormatOfCheckboxOfAdd,
            this.TopMenuOfFormatOfCheckboxOfRemove});
            this.TopMenuOfFormatOfCheckbox.Name = "TopMenuOfFormatOfCheckbox";
            this.TopMenuOfFormatOfCheckbox.Size = new System.Drawing.Size(172, 22);
            this.TopMenuOfFormatOfCheckbox.Text = "多选框设置";
            // 
            // TopMenuOfFormatOfCheckboxOfAdd
            // 
            this.TopMenuOfFormatOfCheckboxOfAdd.Name = "TopMenuOfFormatOfCheckboxOfAdd";
            this.TopMenuOfFormatOfCheckboxOfAdd.Size = new System.Drawing.Size(136, 22);
            this.TopMenuOfFormatOfCheckboxOfAdd.Text = "设置多选框";
            this.TopMenuOfFormatOfCheckboxOfAdd.Click += new System.EventHandler(this.TopMenuOfFormatOfCheckboxOfAdd_Click);
            // 
            // TopMenuOfFormatOfCheckboxOfRemove
            // 
            this.TopMenuOfFormatOfCheckboxOfRemove.Name = "TopMenuOfFormatOfCheckboxOfRemove";
            this.TopMenuOfFormatOfCheckboxOfRemove.Size = new System.Drawing.Size(136, 22);
            this.TopMenuOfFormatOfCheckboxOfRemove.Text = "取消多选框";
            this.TopMenuOfFormatOfCheckboxOfRemove.Click += new System.EventHandler(this.TopMenuOfFormatOfCheckboxOfRemove_Click);
            // 
            // TopMenuOfFormatOfEditRemark
            // 
            this.TopMenuOfFormatOfEditRemark.Name = "TopMenuOfFormatOfEditRemark";
            this.TopMenuOfFormatOfEditRemark.Size = new System.Drawing.Size(172, 22);
            this.TopMenuOfFormatOfEditRemark.Text = "编辑注释...";
            this.TopMenuOfFormatOfEditRemark.Click += new System.EventHandler(this.TopMenuOfFormatOfEditRemark_Click);
            // 
            // TopMenuOfFormatOfStripSeparator3
            // 
            this.TopMenuOfFormatOfStripSeparator3.Name = "TopMenuOfFormatOfStripSeparator3";
            this.TopMenuOfFormatOfStripSeparator3.Size = new System.Drawing.Size(169, 6);
            this.TopMenuOfFormatOfStripSeparator3.Visible = false;
            // 
            // TopMenuOfFormatOfSetCellBackground
            // 
            this.TopMenuOfFormatOfSetCellBackground.Name = "TopMenuOfFormatOfSetCellBackground";
            this.TopMenuOfFormatOfSetCellBackground.Size = new System.Drawing.Size(172, 22);
            this.TopMenuOfFormatOfSetCellBackground.Text = "设置表格背景图片";
            this.TopMenuOfFormatOfSetCellBackground.Visible = false;
            this.TopMenuOfFormatOfSetCellBackground.Click += new System.EventHandler(this.TopMenuOfFormatOfSetCellBackground_Click);
            // 
            // TopMenuOfSystem
            // 
            this.TopMenuOfSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfSystemOfSystemSetting,
            this.TopMenuOfSystemOfDefaultProjectInfo,
            this.TopMenuOfSystemOftoolStripSeparator1,
            this.TopMenuOfSystemOfAppRelation});
            this.TopMenuOfSystem.Name = "TopMenuOfSystem";
            this.TopMenuOfSystem.Size = new System.Drawing.Size(59, 21);
            this.TopMenuOfSystem.Text = "系统(&S)";
            // 
            // TopMenuOfSystemOfSystemSetting
            // 
            this.TopMenuOfSystemOfSystemSetting.Name = "TopMenuOfSystemOfSystemSetting";
            this.TopMenuOfSystemOfSystemSetting.Size = new System.Drawing.Size(148, 22);
            this.TopMenuOfSystemOfSystemSetting.Text = "软件设置";
            this.TopMenuOfSystemOfSystemSetting.Click += new System.EventHandler(this.TopMenuOfSystemOfSystemSetting_Click);
            // 
            // TopMenuOfSystemOfDefaultProjectInfo
            // 
            this.TopMenuOfSystemOfDefaultProjectInfo.Name = "TopMenuOfSystemOfDefaultProjectInfo";
            this.TopMenuOfSystemOfDefaultProjectInfo.Size = new System.Drawing.Size(148, 22);
            this.TopMenuOfSystemOfDefaultProjectInfo.Text = "默认工程信息";
            this.TopMenuOfSystemOfDefaultProjectInfo.Click += new System.EventHandler(this.TopMenuOfSystemOfDefaultProjectInfo_Click);
            // 
            // TopMenuOfSystemOftoolStripSeparator1
            // 
            this.TopMenuOfSystemOftoolStripSeparator1.Name = "TopMenuOfSystemOftoolStripSeparator1";
            this.TopMenuOfSystemOftoolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // TopMenuOfSystemOfAppRelation
            // 
            this.TopMenuOfSystemOfAppRelation.Name = "TopMenuOfSystemOfAppRelation";
            this.TopMenuOfSystemOfAppRelation.Size = new System.Drawing.Size(148, 22);
            this.TopMenuOfSystemOfAppRelation.Text = "创建系统关联";
            this.TopMenuOfSystemOfAppRelation.Click += new System.EventHandler(this.TopMenuOfSystemOfAppRelation_Click);
            // 
            // TopMenuOfHelp
            // 
            this.TopMenuOfHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfHelpOfChm,
            this.TopMenuOfHelpOfAppUpdate,
            this.TopMenuOfHelpOfFeedback,
            this.TopMenuOfHelpOfOnlineCourse,
            this.TopMenuOfHelpOfAppGuide,
            this.TopMenuOfHelpOfAbout});
            this.TopMenuOfHelp.Name = "TopMenuOfHelp";
            this.TopMenuOfHelp.Size = new System.Drawing.Size(61, 21);
            this.TopMenuOfHelp.Text = "帮助(&H)";
            // 
            // TopMenuOfHelpOfChm
            // 
            this.TopMenuOfHelpOfChm.Name = "TopMenuOfHelpOfChm";
            this.TopMenuOfHelpOfChm.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfHelpOfChm.Text = "帮助文档";
            this.TopMenuOfHelpOfChm.Click += new System.EventHandler(this.TopMenuOfHelpOfChm_Click);
            // 
            // TopMenuOfHelpOfAppUpdate
            // 
            this.TopMenuOfHelpOfAppUpdate.Name = "TopMenuOfHelpOfAppUpdate";
            this.TopMenuOfHelpOfAppUpdate.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfHelpOfAppUpdate.Text = "在线更新";
            this.TopMenuOfHelpOfAppUpdate.Click += new System.EventHandler(this.TopMenuOfHelpOfAppUpdate_Click);
            // 
            // TopMenuOfHelpOfFeedback
            // 
            this.TopMenuOfHelpOfFeedback.Name = "TopMenuOfHelpOfFeedback";
            this.TopMenuOfHelpOfFeedback.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfHelpOfFeedback.Text = "问题反馈";
            this.TopMenuOfHelpOfFeedback.Click += new System.EventHandler(this.TopMenuOfHelpOfFeedback_Click);
            // 
            // TopMenuOfHelpOfOnlineCourse
            // 
            this.TopMenuOfHelpOfOnlineCourse.Name = "TopMenuOfHelpOfOnlineCourse";
            this.TopMenuOfHelpOfOnlineCourse.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfHelpOfOnlineCourse.Text = "在线教程";
            this.TopMenuOfHelpOfOnlineCourse.Click += new System.EventHandler(this.TopMenuOfHelpOfOnlineCourse_Click);
            // 
            // TopMenuOfHelpOfAppGuide
            // 
            this.TopMenuOfHelpOfAppGuide.Name = "TopMenuOfHelpOfAppGuide";
            this.TopMenuOfHelpOfAppGuide.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfHelpOfAppGuide.Text = "新手引导";
            this.TopMenuOfHelpOfAppGuide.Visible = false;
            this.TopMenuOfHelpOfAppGuide.Click += new System.EventHandler(this.TopMenuOfHelpOfAppGuide_Click);
            // 
            // TopMenuOfHelpOfAbout
            // 
            this.TopMenuOfHelpOfAbout.Name = "TopMenuOfHelpOfAbout";
            this.TopMenuOfHelpOfAbout.Size = new System.Drawing.Size(124, 22);
            this.TopMenuOfHelpOfAbout.Text = "关于";
            this.TopMenuOfHelpOfAbout.Click += new System.EventHandler(this.TopMenuOfHelpOfAbout_Click);
            // 
            // ManagerPanel
            // 
            this.ManagerPanel.Controls.Add(this.MainSplitContainer1);
            this.ManagerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ManagerPanel.Location = new System.Drawing.Point(0, 87);
            this.ManagerPanel.Name = "ManagerPanel";
            this.ManagerPanel.Size = new System.Drawing.Size(1354, 415);
            this.ManagerPanel.TabIndex = 2;
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            // 
            // MainSplitContainer1.Panel1
            // 
            this.MainSplitContainer1.Panel1.Controls.Add(this.Tab1);
            // 
            // MainSplitContainer1.Panel2
            // 
            this.MainSplitContainer1.Panel2.Controls.Add(this.MainSplitContainer2);
            this.MainSplitContainer1.Panel2MinSize = 0;
            this.MainSplitContainer1.Size = new System.Drawing.Size(1354, 415);
            this.MainSplitContainer1.SplitterDistance = 107;
            this.MainSplitContainer1.SplitterType = NY.Common.WinForm.UserControls.SplitContainerType.NoShow;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 0;
            // 
            // Tab1
            // 
            this.Tab1.Controls.Add(this.TabPage11);
            this.Tab1.Controls.Add(this.TabPage12);
            this.Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab1.Location = new System.Drawing.Point(0, 0);
            this.Tab1.Name = "Tab1";
            this.Tab1.SelectedIndex = 0;
            this.Tab1.Size = new System.Drawing.Size(107, 415);
            this.Tab1.TabIndex = 5;
            this.Tab1.SelectedIndexChanged += new System.EventHandler(this.Tab1_SelectedIndexChanged);
            // 
            // TabPage11
            // 
            this.TabPage11.Location = new System.Drawing.Point(4, 22);
            this.TabPage11.Name = "TabPage11";
            this.TabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage11.Size = new System.Drawing.Size(99, 389);
            this.TabPage11.TabIndex = 2;
            this.TabPage11.Text = "我的工程";
            this.TabPage11.UseVisualStyleBackColor = true;
            // 
            // TabPage12
            // 
            this.TabPage12.Location = new System.Drawing.Point(4, 22);
            this.TabPage12.Name = "TabPage12";
            this.TabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage12.Size = new System.Drawing.Size(99, 389);
            this.TabPage12.TabIndex = 3;
            this.TabPage12.Text = "我的文件";
            this.TabPage12.UseVisualStyleBackColor = true;
            // 
            // MainSplitContainer2
            // 
            this.MainSplitContainer2.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer2.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer2.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer2.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer2.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.MainSplitContainer2.IsCollapse = false;
            this.MainSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer2.Name = "MainSplitContainer2";
            // 
            // MainSplitContainer2.Panel1
            // 
            this.MainSplitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.MainSplitContainer2.Panel1.BackgroundImage = global::FENSATRA.App.Properties.Resources.logo;
            this.MainSplitContainer2.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer2.Panel1.Controls.Add(this.CellPanel);
            this.MainSplitContainer2.Panel1MinSize = 0;
            // 
            // MainSplitContainer2.Panel2
            // 
            this.MainSplitContainer2.Panel2.Controls.Add(this.Tab2);
            this.MainSplitContainer2.Size = new System.Drawing.Size(1237, 415);
            this.MainSplitContainer2.SplitterDistance = 978;
            this.MainSplitContainer2.SplitterType = NY.Common.WinForm.UserControls.SplitContainerType.Tip;
            this.MainSplitContainer2.SplitterWidth = 10;
            this.MainSplitContainer2.TabIndex = 0;
            // 
            // CellPanel
            // 
            this.CellPanel.Controls.Add(this.CellFormPanel);
            this.CellPanel.Controls.Add(this.CellLinkManagerPanel1);
            this.CellPanel.Controls.Add(this.CellLinkManagerPanel2);
            this.CellPanel.Location = new System.Drawing.Point(28, 22);
            this.CellPanel.Name = "CellPanel";
            this.CellPanel.Size = new System.Drawing.Size(1080, 301);
            this.CellPanel.TabIndex = 0;
            this.CellPanel.Visible = false;
            // 
            // CellFormPanel
            // 
            this.CellFormPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CellFormPanel.Location = new System.Drawing.Point(0, 0);
            this.CellFormPanel.Name = "CellFormPanel";
            this.CellFormPanel.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.CellFormPanel.Size = new System.Drawing.Size(1080, 61);
            this.CellFormPanel.TabIndex = 14;
            // 
            // CellLinkManagerPanel1
            // 
            this.CellLinkManagerPanel1.Controls.Add(this.CellLinkSetNameTextBox);
            this.CellLinkManagerPanel1.Controls.Add(this.CellLinkSetClearAllButton);
            this.CellLinkManagerPanel1.Controls.Add(this.CellLinkSetLabel);
            this.CellLinkManagerPanel1.Controls.Add(this.CellLinkSetReLinkButton);
            this.CellLinkManagerPanel1.Controls.Add(this.CellLinkSetClearButton);
            this.CellLinkManagerPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CellLinkManagerPanel1.Location = new System.Drawing.Point(0, 61);
            this.CellLinkManagerPanel1.Name = "CellLinkManagerPanel1";
            this.CellLinkManagerPanel1.Size = new System.Drawing.Size(1080, 30);
            this.CellLinkManagerPanel1.TabIndex = 13;
            // 
            // CellLinkSetNameTextBox
            // 
            this.CellLinkSetNameTextBox.Location = new System.Drawing.Point(70, 4);
            this.CellLinkSetNameTextBox.Name = "CellLinkSetNameTextBox";
            this.CellLinkSetNameTextBox.ReadOnly = true;
            this.CellLinkSetNameTextBox.Size = new System.Drawing.Size(369, 21);
            this.CellLinkSetNameTextBox.TabIndex = 22;
            // 
            // CellLinkSetClearAllButton
            // 
            this.CellLinkSetClearAllButton.Location = new System.Drawing.Point(578, 3);
            this.CellLinkSetClearAllButton.Name = "CellLinkSetClearAllButton";
            this.CellLinkSetClearAllButton.Size = new System.Drawing.Size(85, 23);
            this.CellLinkSetClearAllButton.TabIndex = 27;
            this.CellLinkSetClearAllButton.Text = "全表清除链接";
            this.CellLinkSetClearAllButton.UseVisualStyleBackColor = true;
            this.CellLinkSetClearAllButton.Click += new System.EventHandler(this.CellLinkSetClearAllButton_Click);
            // 
            // CellLinkSetLabel
            // 
            this.CellLinkSetLabel.AutoSize = true;
            this.CellLinkSetLabel.Location = new System.Drawing.Point(5, 9);
            this.CellLinkSetLabel.Name = "CellLinkSetLabel";
            this.CellLinkSetLabel.Size = new System.Drawing.Size(65, 12);
            this.CellLinkSetLabel.TabIndex = 23;
            this.CellLinkSetLabel.Text = "链接内容：";
            // 
            // CellLinkSetReLinkButton
            // 
            this.CellLinkSetReLinkButton.Location = new System.Drawing.Point(446, 3);
            this.CellLinkSetReLinkButton.Name = "CellLinkSetReLinkButton";
            this.CellLinkSetReLinkButton.Size = new System.Drawing.Size(65, 23);
            this.CellLinkSetReLinkButton.TabIndex = 25;
            this.CellLinkSetReLinkButton.Text = "重新链接";
            this.CellLinkSetReLinkButton.UseVisualStyleBackColor = true;
            this.CellLinkSetReLinkButton.Click += new System.EventHandler(this.CellLinkSetReLinkButton_Click);
            // 
            // CellLinkSetClearButton
            // 
            this.CellLinkSetClearButton.Location = new System.Drawing.Point(512, 3);
            this.CellLinkSetClearButton.Name = "CellLinkSetClearButton";
            this.CellLinkSetClearButton.Size = new System.Drawing.Size(65, 23);
            this.CellLinkSetClearButton.TabIndex = 26;
            this.CellLinkSetClearButton.Text = "清除链接";
            this.CellLinkSetClearButton.UseVisualStyleBackColor = true;
            this.CellLinkSetClearButton.Click += new System.EventHandler(this.CellLinkSetClearButton_Click);
            // 
            // CellLinkManagerPanel2
            // 
            this.CellLinkManagerPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CellLinkManagerPanel2.Location = new System.Drawing.Point(0, 91);
            this.CellLinkManagerPanel2.Name = "CellLinkManagerPanel2";
            this.CellLinkManagerPanel2.Size = new System.Drawing.Size(1080, 210);
            this.CellLinkManagerPanel2.TabIndex = 15;
            // 
            // Tab2
            // 
            this.Tab2.Controls.Add(this.TabPage21);
            this.Tab2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab2.Location = new System.Drawing.Point(0, 0);
            this.Tab2.Name = "Tab2";
            this.Tab2.SelectedIndex = 0;
            this.Tab2.Size = new System.Drawing.Size(249, 415);
            this.Tab2.TabIndex = 0;
            // 
            // TabPage21
            // 
            this.TabPage21.Location = new System.Drawing.Point(4, 22);
            this.TabPage21.Name = "TabPage21";
            this.TabPage21.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage21.Size = new System.Drawing.Size(241, 389);
            this.TabPage21.TabIndex = 0;
            this.TabPage21.Text = "我的模板";
            this.TabPage21.UseVisualStyleBackColor = true;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusStripCopyRight});
            this.StatusStrip.Location = new System.Drawing.Point(0, 502);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1354, 22);
            this.StatusStrip.TabIndex = 3;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // StatusStripCopyRight
            // 
            this.StatusStripCopyRight.Name = "StatusStripCopyRight";
            this.StatusStripCopyRight.Size = new System.Drawing.Size(1339, 17);
            this.StatusStripCopyRight.Spring = true;
            this.StatusStripCopyRight.Text = "本系统版权归蓝桥示例科技所有   ";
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
            // NotifyMenu
            // 
            this.NotifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NotifyMenuOfOpenProjectFolder,
            this.NotifyMenuOfOpenTemplateFolder,
            this.NotifyMenuOfExit});
            this.NotifyMenu.Name = "TaskBarMenu";
            this.NotifyMenu.Size = new System.Drawing.Size(149, 70);
            // 
            // NotifyMenuOfOpenProjectFolder
            // 
            this.NotifyMenuOfOpenProjectFolder.Name = "NotifyMenuOfOpenProjectFolder";
            this.NotifyMenuOfOpenProjectFolder.Size = new System.Drawing.Size(148, 22);
            this.NotifyMenuOfOpenProjectFolder.Text = "打开工程目录";
            this.NotifyMenuOfOpenProjectFolder.Click += new System.EventHandler(this.NotifyMenuOfOpenProjectFolder_Click);
            // 
            // NotifyMenuOfOpenTemplateFolder
            // 
            this.NotifyMenuOfOpenTemplateFolder.Name = "NotifyMenuOfOpenTemplateFolder";
            this.NotifyMenuOfOpenTemplateFolder.Size = new System.Drawing.Size(148, 22);
            this.NotifyMenuOfOpenTemplateFolder.Text = "打开模板目录";
            this.NotifyMenuOfOpenTemplateFolder.Click += new System.EventHandler(this.NotifyMenuOfOpenTemplateFolder_Click);
            // 
            // NotifyMenuOfExit
            // 
            this.NotifyMenuOfExit.Name = "NotifyMenuOfExit";
            this.NotifyMenuOfExit.Size = new System.Drawing.Size(148, 22);
            this.NotifyMenuOfExit.Text = "退出";
            this.NotifyMenuOfExit.Click += new System.EventHandler(this.NotifyMenuOfExit_Click);
            // 
            // NotifyIcon
            // 
            this.NotifyIcon.ContextMenuStrip = this.NotifyMenu;
            this.NotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon.Icon")));
            this.NotifyIcon.Text = "notifyIcon1";
            this.NotifyIcon.Visible = true;
            this.NotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDoubleClick);
            // 
            // ManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1354, 524);
            this.Controls.Add(this.ManagerPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.StatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "那云内业资料管理系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManagerForm_FormClosing);
            this.Shown += new System.EventHandler(this.ManagerForm_Shown);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.TopTool.ResumeLayout(false);
            this.TopTool.PerformLayout();
            this.TopMenu.ResumeLayout(false);
            this.TopMenu.PerformLayout();
            this.ManagerPanel.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.Tab1.ResumeLayout(false);
            this.MainSplitContainer2.Panel1.ResumeLayout(false);
            this.MainSplitContainer2.Panel2.ResumeLayout(false);
            this.MainSplitContainer2.ResumeLayout(false);
            this.CellPanel.ResumeLayout(false);
            this.CellLinkManagerPanel1.ResumeLayout(false);
            this.CellLinkManagerPanel1.PerformLayout();
            this.Tab2.ResumeLayout(false);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.NotifyMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
