namespace FENSATRA.App.v2.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainSplitContainer1 = new NY.Common.WinForm.UserControls.SplitContainer();
            this.MainSplitContainer2 = new NY.Common.WinForm.UserControls.SplitContainer();
            this.TopMenu = new System.Windows.Forms.MenuStrip();
            this.TopTool = new System.Windows.Forms.ToolStrip();
            this.Tab1 = new System.Windows.Forms.TabControl();
            this.TabPage11 = new System.Windows.Forms.TabPage();
            this.TabPage12 = new System.Windows.Forms.TabPage();
            this.TabPage13 = new System.Windows.Forms.TabPage();
            this.Tab2 = new System.Windows.Forms.TabControl();
            this.TabPage21 = new System.Windows.Forms.TabPage();
            this.TabPage23 = new System.Windows.Forms.TabPage();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusStripStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.NotifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TopMenu_Project = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Create = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_OpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Project_AllProjectInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_BuildBYD = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Project_Backup = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_BackupCurrentProject = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_YunBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Project_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_PrintView = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Project_ReLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Project_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_File_BuildOriginalRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_File_Random = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfClearSelectCellsLink = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfCellLock = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfFileOfCollectionAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Replace = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Find = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Edit_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_UnDo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_ReDo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_PasteWhat = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Edit_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Clear_Text = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Clear_Image = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Clear_ExcelFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Clear_Format = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Clear_All = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Edit_InsertImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_InsertImage_FromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_InsertImage_CutScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_InsertImage_Sign1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_InsertImage_Sign2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_InsertImage_Sign3 = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Edit_RemoveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_CellProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Format_DateSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Date_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Date_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Format_Checkbox = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Checkbox_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Checkbox_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_SetRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Format_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenu_Format_PageSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateOfSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateOfManager = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateOfSystemTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfTemplateSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfTemplateOfCheckUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystemOfSystemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfSystemOfDefaultProjectInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfChm = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Help_QuickNav = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfOnlineCourse = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpOfFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfHelpOfAppUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Help_ClearTempFile = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Help_CellVar = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenuOfHelpSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMenuOfHelpOfAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Manager = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu_Manager_TemplateFileEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_ProjectInfo = new System.Windows.Forms.ToolStripButton();
            this.TopTool_QuicklyCreate = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTool_Find = new System.Windows.Forms.ToolStripButton();
            this.TopTool_CellDesign = new System.Windows.Forms.ToolStripButton();
            this.TopTool_CutScreen = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Char = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTool_BuildOriginalRecord = new System.Windows.Forms.ToolStripButton();
            this.TopTool_CapationUpdate = new System.Windows.Forms.ToolStripButton();
            this.TopTool_BaoYan = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Collect = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTool_CellSetting = new System.Windows.Forms.ToolStripDropDownButton();
            this.TopTool_CellSetting_SingleRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_CellSetting_MultipleRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_CellSetting_Jian = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_CellSetting_JianV3Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_CellSetting_JianV4Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_CellSetting_JianV42Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_CellSetting_PZHGL = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_Random = new System.Windows.Forms.ToolStripButton();
            this.TopToolTest = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTool_Print = new System.Windows.Forms.ToolStripButton();
            this.TopTool_PrintPreview = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Export = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Backup = new System.Windows.Forms.ToolStripDropDownButton();
            this.TopTool_Backup_BackupCurrentProject = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_Backup_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_Backup_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_Backup_Yun = new System.Windows.Forms.ToolStripMenuItem();
            this.TopTool_Separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTool_Li = new System.Windows.Forms.ToolStripButton();
            this.TopTool_MbRelation = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Nav = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTool_Buy = new System.Windows.Forms.ToolStripButton();
            this.TopTool_OnlineCourse = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Service = new System.Windows.Forms.ToolStripButton();
            this.TopTool_Exit = new System.Windows.Forms.ToolStripSplitButton();
            this.TopTool_ReStart = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyMenu_ImportData = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyMenu_ExportData = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyMenu_GcYun = new System.Windows.Forms.ToolStripMenuItem();
            this.NotifyMenu_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.NotifyMenu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.TopMenu.SuspendLayout();
            this.TopTool.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.Tab1.SuspendLayout();
            this.MainSplitContainer2.Panel2.SuspendLayout();
            this.MainSplitContainer2.SuspendLayout();
            this.Tab2.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.NotifyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopMenu
            // 
            this.TopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Project,
            this.TopMenu_File,
            this.TopMenu_Edit,
            this.TopMenu_Format,
            this.TopMenuOfTemplate,
            this.TopMenuOfSystem,
            this.TopMenuOfHelp,
            this.TopMenu_Manager});
            this.TopMenu.Location = new System.Drawing.Point(0, 0);
            this.TopMenu.Name = "TopMenu";
            this.TopMenu.Size = new System.Drawing.Size(1354, 25);
            this.TopMenu.TabIndex = 0;
            this.TopMenu_Project.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Project_Create,
            this.TopMenu_Project_OpenProject,
            this.TopMenu_Project_Close,
            this.TopMenu_Project_Separator1,
            this.TopMenu_Project_AllProjectInfo,
            this.TopMenu_Project_Copy,
            this.TopMenu_Project_BuildBYD,
            this.TopMenu_Project_Separator2,
            this.TopMenu_Project_Backup,
            this.TopMenu_Project_BackupCurrentProject,
            this.TopMenu_Project_Export,
            this.TopMenu_Project_Import,
            this.TopMenu_Project_YunBackup,
            this.TopMenu_Project_Separator3,
            this.TopMenu_Project_Print,
            this.TopMenu_Project_PrintView,
            this.TopMenu_Project_Separator4,
            this.TopMenu_Project_ReLogin,
            this.TopMenu_Project_Exit});
            this.TopMenu_Project.Name = "TopMenu_Project";
            this.TopMenu_Project.Text = "工程(&P)";
            this.TopMenu_Project_Create.Name = "TopMenu_Project_Create";
            this.TopMenu_Project_Create.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.TopMenu_Project_Create.Text = "新建工程";
            this.TopMenu_Project_Create.Click += new System.EventHandler(this.TopMenu_Project_Create_Click);
            this.TopMenu_Project_OpenProject.Name = "TopMenu_Project_OpenProject";
            this.TopMenu_Project_OpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.TopMenu_Project_OpenProject.Text = "打开工程";
            this.TopMenu_Project_OpenProject.Click += new System.EventHandler(this.TopMenu_Project_OpenProject_Click);
            this.TopMenu_Project_Close.Name = "TopMenu_Project_Close";
            this.TopMenu_Project_Close.Text = "关闭工程";
            this.TopMenu_Project_Close.Click += new System.EventHandler(this.TopMenu_Project_Close_Click);
            this.TopMenu_Project_Separator1.Name = "TopMenu_Project_Separator1";
            this.TopMenu_Project_AllProjectInfo.Name = "TopMenu_Project_AllProjectInfo";
            this.TopMenu_Project_AllProjectInfo.Text = "工程概况";
            this.TopMenu_Project_AllProjectInfo.Click += new System.EventHandler(this.TopMenu_Project_ProjectInfo_Click);
            this.TopMenu_Project_Copy.Name = "TopMenu_Project_Copy";
            this.TopMenu_Project_Copy.Text = "复制工程";
            this.TopMenu_Project_Copy.Click += new System.EventHandler(this.TopMenu_Project_Copy_Click);
            this.TopMenu_Project_BuildBYD.Name = "TopMenu_Project_BuildBYD";
            this.TopMenu_Project_BuildBYD.Text = "生成报验单";
            this.TopMenu_Project_BuildBYD.Click += new System.EventHandler(this.TopMenu_Project_BuildBYD_Click);
            this.TopMenu_Project_Separator2.Name = "TopMenu_Project_Separator2";
            this.TopMenu_Project_Backup.Name = "TopMenu_Project_Backup";
            this.TopMenu_Project_Backup.Text = "备份数据";
            this.TopMenu_Project_Backup.Click += new System.EventHandler(this.TopMenu_Project_Backup_Click);
            this.TopMenu_Project_BackupCurrentProject.Name = "TopMenu_Project_BackupCurrentProject";
            this.TopMenu_Project_BackupCurrentProject.Text = "备份当前工程";
            this.TopMenu_Project_BackupCurrentProject.Click += new System.EventHandler(this.TopMenu_Project_BackupCurrentProject_Click);
            this.TopMenu_Project_Export.Name = "TopMenu_Project_Export";
            this.TopMenu_Project_Export.Text = "导出数据";
            this.TopMenu_Project_Export.Click += new System.EventHandler(this.TopMenu_Project_Export_Click);
            this.TopMenu_Project_Import.Name = "TopMenu_Project_Import";
            this.TopMenu_Project_Import.Text = "导入数据";
            this.TopMenu_Project_Import.Click += new System.EventHandler(this.TopMenu_Project_Import_Click);
            this.TopMenu_Project_YunBackup.Name = "TopMenu_Project_YunBackup";
            this.TopMenu_Project_YunBackup.Text = "云备份";
            this.TopMenu_Project_YunBackup.Click += new System.EventHandler(this.TopMenu_Project_YunBackup_Click);
            this.TopMenu_Project_Separator3.Name = "TopMenu_Project_Separator3";
            this.TopMenu_Project_Print.Name = "TopMenu_Project_Print";
            this.TopMenu_Project_Print.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.TopMenu_Project_Print.Text = "打印";
            this.TopMenu_Project_Print.Click += new System.EventHandler(this.TopMenu_Project_Print_Click);
            this.TopMenu_Project_PrintView.Name = "TopMenu_Project_PrintView";
            this.TopMenu_Project_PrintView.Text = "打印预览";
            this.TopMenu_Project_PrintView.Click += new System.EventHandler(this.TopMenu_Project_PrintView_Click);
            this.TopMenu_Project_Separator4.Name = "TopMenu_Project_Separator4";
            this.TopMenu_Project_ReLogin.Name = "TopMenu_Project_ReLogin";
            this.TopMenu_Project_ReLogin.Text = "重新登录";
            this.TopMenu_Project_ReLogin.Click += new System.EventHandler(this.TopMenu_Project_ReLogin_Click);
            this.TopMenu_Project_Exit.Name = "TopMenu_Project_Exit";
            this.TopMenu_Project_Exit.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q));
            this.TopMenu_Project_Exit.Text = "退出";
            this.TopMenu_Project_Exit.Click += new System.EventHandler(this.TopMenu_Project_Exit_Click);
            this.TopMenu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_File_BuildOriginalRecord,
            this.TopMenu_File_Random,
            this.TopMenuOfFileOfClearSelectCellsLink,
            this.TopMenuOfFileOfCellLock,
            this.TopMenuOfFileOfCollectionAll});
            this.TopMenu_File.Name = "TopMenu_File";
            this.TopMenu_File.Text = "文件(&G)";
            this.TopMenu_File_BuildOriginalRecord.Name = "TopMenu_File_BuildOriginalRecord";
            this.TopMenu_File_BuildOriginalRecord.Text = "原始记录";
            this.TopMenu_File_BuildOriginalRecord.Click += new System.EventHandler(this.TopMenu_File_BuildOriginalRecord_Click);
            this.TopMenu_File_Random.Name = "TopMenu_File_Random";
            this.TopMenu_File_Random.Text = "示例数";
            this.TopMenu_File_Random.Click += new System.EventHandler(this.TopMenu_File_Random_Click);
            this.TopMenuOfFileOfClearSelectCellsLink.Name = "TopMenuOfFileOfClearSelectCellsLink";
            this.TopMenuOfFileOfClearSelectCellsLink.Text = "清除链接";
            this.TopMenuOfFileOfClearSelectCellsLink.Click += new System.EventHandler(this.TopMenuOfFileOfClearSelectCellsLink_Click);
            this.TopMenuOfFileOfCellLock.Name = "TopMenuOfFileOfCellLock";
            this.TopMenuOfFileOfCellLock.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
            this.TopMenuOfFileOfCellLock.Text = "锁定解锁cell快捷键";
            this.TopMenuOfFileOfCellLock.Visible = false;
            this.TopMenuOfFileOfCellLock.Click += new System.EventHandler(this.TopMenuOfFileOfCellLock_Click);
            this.TopMenuOfFileOfCollectionAll.Name = "TopMenuOfFileOfCollectionAll";
            this.TopMenuOfFileOfCollectionAll.Text = "汇总所有表格";
            this.TopMenuOfFileOfCollectionAll.Visible = false;
            this.TopMenuOfFileOfCollectionAll.Click += new System.EventHandler(this.TopMenuOfFileOfCollectionAll_Click);
            this.TopMenu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Edit_Replace,
            this.TopMenu_Edit_Find,
            this.TopMenu_Edit_Separator1,
            this.TopMenu_Edit_Cut,
            this.TopMenu_Edit_Copy,
            this.TopMenu_Edit_Paste,
            this.TopMenu_Edit_UnDo,
            this.TopMenu_Edit_ReDo,
            this.TopMenu_Edit_PasteWhat,
            this.TopMenu_Edit_Separator2,
            this.TopMenu_Edit_SelectAll,
            this.TopMenu_Edit_Clear,
            this.TopMenu_Edit_Separator3,
            this.TopMenu_Edit_InsertImage,
            this.TopMenu_Edit_RemoveImage});
            this.TopMenu_Edit.Name = "TopMenu_Edit";
            this.TopMenu_Edit.Text = "编辑(&E)";
            this.TopMenu_Edit_Replace.Name = "TopMenu_Edit_Replace";
            this.TopMenu_Edit_Replace.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.TopMenu_Edit_Replace.Text = "替换";
            this.TopMenu_Edit_Replace.Click += new System.EventHandler(this.TopMenu_Edit_Replace_Click);
            this.TopMenu_Edit_Find.Name = "TopMenu_Edit_Find";
            this.TopMenu_Edit_Find.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.TopMenu_Edit_Find.Text = "查找";
            this.TopMenu_Edit_Find.Click += new System.EventHandler(this.TopMenu_Edit_Find_Click);
            this.TopMenu_Edit_Separator1.Name = "TopMenu_Edit_Separator1";
            this.TopMenu_Edit_Cut.Name = "TopMenu_Edit_Cut";
            this.TopMenu_Edit_Cut.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.TopMenu_Edit_Cut.Text = "剪切";
            this.TopMenu_Edit_Cut.Click += new System.EventHandler(this.TopMenu_Edit_Cut_Click);
            this.TopMenu_Edit_Copy.Name = "TopMenu_Edit_Copy";
            this.TopMenu_Edit_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.TopMenu_Edit_Copy.Text = "复制";
            this.TopMenu_Edit_Copy.Click += new System.EventHandler(this.TopMenu_Edit_Copy_Click);
            this.TopMenu_Edit_Paste.Name = "TopMenu_Edit_Paste";
            this.TopMenu_Edit_Paste.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.TopMenu_Edit_Paste.Text = "粘贴";
            this.TopMenu_Edit_Paste.Click += new System.EventHandler(this.TopMenu_Edit_Paste_Click);
            this.TopMenu_Edit_UnDo.Name = "TopMenu_Edit_UnDo";
            this.TopMenu_Edit_UnDo.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.TopMenu_Edit_UnDo.Text = "撤消";
            this.TopMenu_Edit_UnDo.Click += new System.EventHandler(this.TopMenu_Edit_UnDo_Click);
            this.TopMenu_Edit_ReDo.Name = "TopMenu_Edit_ReDo";
            this.TopMenu_Edit_ReDo.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.TopMenu_Edit_ReDo.Text = "恢复";
            this.TopMenu_Edit_ReDo.Click += new System.EventHandler(this.TopMenu_Edit_ReDo_Click);
            this.TopMenu_Edit_PasteWhat.Name = "TopMenu_Edit_PasteWhat";
            this.TopMenu_Edit_PasteWhat.Text = "选择性粘贴";
            this.TopMenu_Edit_PasteWhat.Click += new System.EventHandler(this.TopMenu_Edit_PasteWhat_Click);
            this.TopMenu_Edit_Separator2.Name = "TopMenu_Edit_Separator2";
            this.TopMenu_Edit_SelectAll.Name = "TopMenu_Edit_SelectAll";
            this.TopMenu_Edit_SelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.TopMenu_Edit_SelectAll.Text = "全选";
            this.TopMenu_Edit_SelectAll.Click += new System.EventHandler(this.TopMenu_Edit_SelectAll_Click);
            this.TopMenu_Edit_Clear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Edit_Clear_Text,
            this.TopMenu_Edit_Clear_Image,
            this.TopMenu_Edit_Clear_ExcelFormula,
            this.TopMenu_Edit_Clear_Format,
            this.TopMenu_Edit_Clear_All});
            this.TopMenu_Edit_Clear.Name = "TopMenu_Edit_Clear";
            this.TopMenu_Edit_Clear.Text = "清除";
            this.TopMenu_Edit_Clear_Text.Name = "TopMenu_Edit_Clear_Text";
            this.TopMenu_Edit_Clear_Text.Text = "清除文字";
            this.TopMenu_Edit_Clear_Text.Click += new System.EventHandler(this.TopMenu_Edit_Clear_Text_Click);
            this.TopMenu_Edit_Clear_Image.Name = "TopMenu_Edit_Clear_Image";
            this.TopMenu_Edit_Clear_Image.Text = "清除图像";
            this.TopMenu_Edit_Clear_Image.Click += new System.EventHandler(this.TopMenu_Edit_Clear_Image_Click);
            this.TopMenu_Edit_Clear_ExcelFormula.Name = "TopMenu_Edit_Clear_ExcelFormula";
            this.TopMenu_Edit_Clear_ExcelFormula.Text = "清除公式";
            this.TopMenu_Edit_Clear_ExcelFormula.Click += new System.EventHandler(this.TopMenu_Edit_Clear_ExcelFormula_Click);
            this.TopMenu_Edit_Clear_Format.Name = "TopMenu_Edit_Clear_Format";
            this.TopMenu_Edit_Clear_Format.Text = "清除格式";
            this.TopMenu_Edit_Clear_Format.Click += new System.EventHandler(this.TopMenu_Edit_Clear_Format_Click);
            this.TopMenu_Edit_Clear_All.Name = "TopMenu_Edit_Clear_All";
            this.TopMenu_Edit_Clear_All.Text = "清除全部";
            this.TopMenu_Edit_Clear_All.Click += new System.EventHandler(this.TopMenu_Edit_Clear_All_Click);
            this.TopMenu_Edit_Separator3.Name = "TopMenu_Edit_Separator3";
            this.TopMenu_Edit_InsertImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Edit_InsertImage_FromFile,
            this.TopMenu_Edit_InsertImage_CutScreen,
            this.TopMenu_Edit_InsertImage_Sign1,
            this.TopMenu_Edit_InsertImage_Sign2,
            this.TopMenu_Edit_InsertImage_Sign3});
            this.TopMenu_Edit_InsertImage.Name = "TopMenu_Edit_InsertImage";
            this.TopMenu_Edit_InsertImage.Text = "插入图形";
            this.TopMenu_Edit_InsertImage_FromFile.Name = "TopMenu_Edit_InsertImage_FromFile";
            this.TopMenu_Edit_InsertImage_FromFile.Text = "来自文件";
            this.TopMenu_Edit_InsertImage_FromFile.Click += new System.EventHandler(this.TopMenu_Edit_InsertImage_FromFile_Click);
            this.TopMenu_Edit_InsertImage_CutScreen.Name = "TopMenu_Edit_InsertImage_CutScreen";
            this.TopMenu_Edit_InsertImage_CutScreen.Text = "截取图片";
            this.TopMenu_Edit_InsertImage_CutScreen.Click += new System.EventHandler(this.TopMenu_Edit_InsertImage_CutScreen_Click);
            this.TopMenu_Edit_InsertImage_Sign1.Name = "TopMenu_Edit_InsertImage_Sign1";
            this.TopMenu_Edit_InsertImage_Sign1.Text = "△";
            this.TopMenu_Edit_InsertImage_Sign1.Click += new System.EventHandler(this.TopMenu_Edit_InsertImage_Sign1_Click);
            this.TopMenu_Edit_InsertImage_Sign2.Name = "TopMenu_Edit_InsertImage_Sign2";
            this.TopMenu_Edit_InsertImage_Sign2.Text = "○";
            this.TopMenu_Edit_InsertImage_Sign2.Click += new System.EventHandler(this.TopMenu_Edit_InsertImage_Sign2_Click);
            this.TopMenu_Edit_InsertImage_Sign3.Name = "TopMenu_Edit_InsertImage_Sign3";
            this.TopMenu_Edit_InsertImage_Sign3.Text = "□";
            this.TopMenu_Edit_InsertImage_Sign3.Click += new System.EventHandler(this.TopMenu_Edit_InsertImage_Sign3_Click);
            this.TopMenu_Edit_RemoveImage.Name = "TopMenu_Edit_RemoveImage";
            this.TopMenu_Edit_RemoveImage.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.TopMenu_Edit_RemoveImage.Text = "删除图形";
            this.TopMenu_Edit_RemoveImage.Click += new System.EventHandler(this.TopMenu_Edit_RemoveImage_Click);
            this.TopMenu_Format.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Format_CellProperty,
            this.TopMenu_Format_Separator1,
            this.TopMenu_Format_DateSetting,
            this.TopMenu_Format_Separator2,
            this.TopMenu_Format_Checkbox,
            this.TopMenu_Format_SetRemark,
            this.TopMenu_Format_Separator3,
            this.TopMenu_Format_PageSetting});
            this.TopMenu_Format.Name = "TopMenu_Format";
            this.TopMenu_Format.Text = "格式(&C)";
            this.TopMenu_Format_CellProperty.Name = "TopMenu_Format_CellProperty";
            this.TopMenu_Format_CellProperty.Text = "单元格式属性";
            this.TopMenu_Format_CellProperty.Click += new System.EventHandler(this.TopMenu_Format_CellProperty_Click);
            this.TopMenu_Format_Separator1.Name = "TopMenu_Format_Separator1";
            this.TopMenu_Format_DateSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Format_Date_Add,
            this.TopMenu_Format_Date_Clear});
            this.TopMenu_Format_DateSetting.Name = "TopMenu_Format_DateSetting";
            this.TopMenu_Format_DateSetting.Text = "日期格式设置";
            this.TopMenu_Format_Date_Add.Name = "TopMenu_Format_Date_Add";
            this.TopMenu_Format_Date_Add.Text = "设置日期格式";
            this.TopMenu_Format_Date_Add.Click += new System.EventHandler(this.TopMenu_Format_Date_Add_Click);
            this.TopMenu_Format_Date_Clear.Name = "TopMenu_Format_Date_Clear";
            this.TopMenu_Format_Date_Clear.Text = "取消日期格式";
            this.TopMenu_Format_Date_Clear.Click += new System.EventHandler(this.TopMenu_Format_Date_Clear_Click);
            this.TopMenu_Format_Separator2.Name = "TopMenu_Format_Separator2";
            this.TopMenu_Format_Checkbox.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Format_Checkbox_Add,
            this.TopMenu_Format_Checkbox_Remove});
            this.TopMenu_Format_Checkbox.Name = "TopMenu_Format_Checkbox";
            this.TopMenu_Format_Checkbox.Text = "多选框设置";
            this.TopMenu_Format_Checkbox_Add.Name = "TopMenu_Format_Checkbox_Add";
            this.TopMenu_Format_Checkbox_Add.Text = "设置多选框";
            this.TopMenu_Format_Checkbox_Add.Click += new System.EventHandler(this.TopMenu_Format_Checkbox_Add_Click);
            this.TopMenu_Format_Checkbox_Remove.Name = "TopMenu_Format_Checkbox_Remove";
            this.TopMenu_Format_Checkbox_Remove.Text = "取消多选框";
            this.TopMenu_Format_Checkbox_Remove.Click += new System.EventHandler(this.TopMenu_Format_Checkbox_Remove_Click);
            this.TopMenu_Format_SetRemark.Name = "TopMenu_Format_SetRemark";
            this.TopMenu_Format_SetRemark.Text = "编辑注释...";
            this.TopMenu_Format_SetRemark.Click += new System.EventHandler(this.TopMenu_Format_SetRemark_Click);
            this.TopMenu_Format_Separator3.Name = "TopMenu_Format_Separator3";
            this.TopMenu_Format_PageSetting.Name = "TopMenu_Format_PageSetting";
            this.TopMenu_Format_PageSetting.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M));
            this.TopMenu_Format_PageSetting.Text = "页面设置";
            this.TopMenu_Format_PageSetting.Click += new System.EventHandler(this.TopMenu_Format_PageSetting_Click);
            this.TopMenuOfTemplate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfTemplateOfSwitch,
            this.TopMenuOfTemplateOfManager,
            this.TopMenuOfTemplateOfSystemTemplate,
            this.TopMenuOfTemplateSeparator1,
            this.TopMenuOfTemplateOfCheckUpgrade});
            this.TopMenuOfTemplate.Name = "TopMenuOfTemplate";
            this.TopMenuOfTemplate.Text = "模板(&M)";
            this.TopMenuOfTemplateOfSwitch.Name = "TopMenuOfTemplateOfSwitch";
            this.TopMenuOfTemplateOfSwitch.Text = "切换模板";
            this.TopMenuOfTemplateOfSwitch.Click += new System.EventHandler(this.TopMenuOfTemplateOfSwitch_Click);
            this.TopMenuOfTemplateOfManager.Name = "TopMenuOfTemplateOfManager";
            this.TopMenuOfTemplateOfManager.Text = "模板文件管理";
            this.TopMenuOfTemplateOfManager.Click += new System.EventHandler(this.TopMenuOfTemplateOfManager_Click);
            this.TopMenuOfTemplateOfSystemTemplate.Name = "TopMenuOfTemplateOfSystemTemplate";
            this.TopMenuOfTemplateOfSystemTemplate.Text = "系统模板";
            this.TopMenuOfTemplateOfSystemTemplate.Click += new System.EventHandler(this.TopMenuOfTemplateOfSystemTemplate_Click);
            this.TopMenuOfTemplateSeparator1.Name = "TopMenuOfTemplateSeparator1";
            this.TopMenuOfTemplateOfCheckUpgrade.Name = "TopMenuOfTemplateOfCheckUpgrade";
            this.TopMenuOfTemplateOfCheckUpgrade.Text = "检查更新";
            this.TopMenuOfTemplateOfCheckUpgrade.Click += new System.EventHandler(this.TopMenuOfTemplateOfCheckUpgrade_Click);
            this.TopMenuOfSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfSystemOfSystemSetting,
            this.TopMenuOfSystemOfDefaultProjectInfo});
            this.TopMenuOfSystem.Name = "TopMenuOfSystem";
            this.TopMenuOfSystem.Text = "系统(&S)";
            this.TopMenuOfSystemOfSystemSetting.Name = "TopMenuOfSystemOfSystemSetting";
            this.TopMenuOfSystemOfSystemSetting.Text = "软件设置";
            this.TopMenuOfSystemOfSystemSetting.Click += new System.EventHandler(this.TopMenuOfSystemOfSystemSetting_Click);
            this.TopMenuOfSystemOfDefaultProjectInfo.Name = "TopMenuOfSystemOfDefaultProjectInfo";
            this.TopMenuOfSystemOfDefaultProjectInfo.Text = "默认工程信息";
            this.TopMenuOfSystemOfDefaultProjectInfo.Click += new System.EventHandler(this.TopMenuOfSystemOfDefaultProjectInfo_Click);
            this.TopMenuOfHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenuOfHelpOfChm,
            this.TopMenu_Help_QuickNav,
            this.TopMenuOfHelpOfOnlineCourse,
            this.TopMenuOfHelpOfFeedback,
            this.TopMenuOfHelpSeparator1,
            this.TopMenuOfHelpOfAppUpdate,
            this.TopMenu_Help_ClearTempFile,
            this.TopMenu_Help_CellVar,
            this.TopMenuOfHelpSeparator2,
            this.TopMenuOfHelpOfAbout});
            this.TopMenuOfHelp.Name = "TopMenuOfHelp";
            this.TopMenuOfHelp.Text = "帮助(&H)";
            this.TopMenuOfHelpOfChm.Name = "TopMenuOfHelpOfChm";
            this.TopMenuOfHelpOfChm.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.TopMenuOfHelpOfChm.Text = "帮助文档";
            this.TopMenuOfHelpOfChm.Click += new System.EventHandler(this.TopMenuOfHelpOfChm_Click);
            this.TopMenu_Help_QuickNav.Name = "TopMenu_Help_QuickNav";
            this.TopMenu_Help_QuickNav.Text = "快速导航";
            this.TopMenu_Help_QuickNav.Click += new System.EventHandler(this.TopMenu_Help_QuickNav_Click);
            this.TopMenuOfHelpOfOnlineCourse.Name = "TopMenuOfHelpOfOnlineCourse";
            this.TopMenuOfHelpOfOnlineCourse.Text = "在线教程";
            this.TopMenuOfHelpOfOnlineCourse.Click += new System.EventHandler(this.TopMenuOfHelpOfOnlineCourse_Click);
            this.TopMenuOfHelpOfFeedback.Name = "TopMenuOfHelpOfFeedback";
            this.TopMenuOfHelpOfFeedback.Text = "问题反馈";
            this.TopMenuOfHelpOfFeedback.Click += new System.EventHandler(this.TopMenuOfHelpOfFeedback_Click);
            this.TopMenuOfHelpSeparator1.Name = "TopMenuOfHelpSeparator1";
            this.TopMenuOfHelpOfAppUpdate.Name = "TopMenuOfHelpOfAppUpdate";
            this.TopMenuOfHelpOfAppUpdate.Text = "在线更新";
            this.TopMenuOfHelpOfAppUpdate.Click += new System.EventHandler(this.TopMenuOfHelpOfAppUpdate_Click);
            this.TopMenu_Help_ClearTempFile.Name = "TopMenu_Help_ClearTempFile";
            this.TopMenu_Help_ClearTempFile.Text = "清除临时文件";
            this.TopMenu_Help_ClearTempFile.Click += new System.EventHandler(this.TopMenu_Help_ClearTempFile_Click);
            this.TopMenu_Help_CellVar.Name = "TopMenu_Help_CellVar";
            this.TopMenu_Help_CellVar.Text = "CELL查看器";
            this.TopMenu_Help_CellVar.Click += new System.EventHandler(this.TopMenu_Help_CellVar_Click);
            this.TopMenuOfHelpSeparator2.Name = "TopMenuOfHelpSeparator2";
            this.TopMenuOfHelpOfAbout.Name = "TopMenuOfHelpOfAbout";
            this.TopMenuOfHelpOfAbout.Text = "关于";
            this.TopMenuOfHelpOfAbout.Click += new System.EventHandler(this.TopMenuOfHelpOfAbout_Click);
            this.TopMenu_Manager.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopMenu_Manager_TemplateFileEditor});
            this.TopMenu_Manager.Name = "TopMenu_Manager";
            this.TopMenu_Manager.Text = "管理";
            this.TopMenu_Manager.Visible = false;
            this.TopMenu_Manager_TemplateFileEditor.Name = "TopMenu_Manager_TemplateFileEditor";
            this.TopMenu_Manager_TemplateFileEditor.Text = "模板文件编辑";
            this.TopMenu_Manager_TemplateFileEditor.Click += new System.EventHandler(this.TopMenu_Manager_TemplateFileEditor_Click);
            // 
            // TopTool
            // 
            this.TopTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TopTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopTool_ProjectInfo,
            this.TopTool_QuicklyCreate,
            this.TopTool_Separator1,
            this.TopTool_Find,
            this.TopTool_CellDesign,
            this.TopTool_CutScreen,
            this.TopTool_Char,
            this.TopTool_Separator2,
            this.TopTool_BuildOriginalRecord,
            this.TopTool_CapationUpdate,
            this.TopTool_BaoYan,
            this.TopTool_Collect,
            this.TopTool_Separator3,
            this.TopTool_CellSetting,
            this.TopTool_Random,
            this.TopToolTest,
            this.TopTool_Separator4,
            this.TopTool_Print,
            this.TopTool_PrintPreview,
            this.TopTool_Export,
            this.TopTool_Backup,
            this.TopTool_Separator5,
            this.TopTool_Li,
            this.TopTool_MbRelation,
            this.TopTool_Nav,
            this.TopTool_Separator6,
            this.TopTool_Buy,
            this.TopTool_OnlineCourse,
            this.TopTool_Service,
            this.TopTool_Exit});
            this.TopTool.Location = new System.Drawing.Point(0, 25);
            this.TopTool.Name = "TopTool";
            this.TopTool.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.TopTool.Size = new System.Drawing.Size(1354, 40);
            this.TopTool.TabIndex = 1;
            this.TopTool.Paint += new System.Windows.Forms.PaintEventHandler(this.TopTool_Paint);
            this.TopTool_ProjectInfo.Name = "TopTool_ProjectInfo";
            this.TopTool_ProjectInfo.Text = "工程概况";
            this.TopTool_ProjectInfo.Click += new System.EventHandler(this.TopTool_EditProjectInfo_Click);
            this.TopTool_QuicklyCreate.Name = "TopTool_QuicklyCreate";
            this.TopTool_QuicklyCreate.Text = "快增加";
            this.TopTool_QuicklyCreate.Click += new System.EventHandler(this.TopTool_QuicklyCreate_Click);
            this.TopTool_Separator1.Name = "TopTool_Separator1";
            this.TopTool_Find.Name = "TopTool_Find";
            this.TopTool_Find.Text = "查找";
            this.TopTool_Find.Click += new System.EventHandler(this.TopTool_Find_Click);
            this.TopTool_CellDesign.Name = "TopTool_CellDesign";
            this.TopTool_CellDesign.Text = "设计";
            this.TopTool_CellDesign.Click += new System.EventHandler(this.TopTool_CellDesign_Click);
            this.TopTool_CutScreen.Name = "TopTool_CutScreen";
            this.TopTool_CutScreen.Text = "截图";
            this.TopTool_CutScreen.Click += new System.EventHandler(this.TopTool_CutScreen_Click);
            this.TopTool_Char.Name = "TopTool_Char";
            this.TopTool_Char.Text = "字符";
            this.TopTool_Char.Click += new System.EventHandler(this.TopTool_Char_Click);
            this.TopTool_Separator2.Name = "TopTool_Separator2";
            this.TopTool_BuildOriginalRecord.Name = "TopTool_BuildOriginalRecord";
            this.TopTool_BuildOriginalRecord.Text = "原始记录";
            this.TopTool_BuildOriginalRecord.Click += new System.EventHandler(this.TopTool_BuildOriginalRecord_Click);
            this.TopTool_CapationUpdate.Name = "TopTool_CapationUpdate";
            this.TopTool_CapationUpdate.Text = "容量调整";
            this.TopTool_CapationUpdate.Click += new System.EventHandler(this.TopTool_CapationUpdate_Click);
            this.TopTool_BaoYan.Name = "TopTool_BaoYan";
            this.TopTool_BaoYan.Text = "报验";
            this.TopTool_BaoYan.Click += new System.EventHandler(this.TopTool_BaoYan_Click);
            this.TopTool_Collect.Name = "TopTool_Collect";
            this.TopTool_Collect.Text = "汇总";
            this.TopTool_Collect.Click += new System.EventHandler(this.TopTool_Collect_Click);
            this.TopTool_Separator3.Name = "TopTool_Separator3";
            this.TopTool_CellSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopTool_CellSetting_SingleRandom,
            this.TopTool_CellSetting_MultipleRandom,
            this.TopTool_CellSetting_Jian,
            this.TopTool_CellSetting_JianV3Setting,
            this.TopTool_CellSetting_JianV4Setting,
            this.TopTool_CellSetting_JianV42Setting,
            this.TopTool_CellSetting_PZHGL});
            this.TopTool_CellSetting.Name = "TopTool_CellSetting";
            this.TopTool_CellSetting.Text = "设置参数";
            this.TopTool_CellSetting_SingleRandom.Name = "TopTool_CellSetting_SingleRandom";
            this.TopTool_CellSetting_SingleRandom.Text = "示例数设置";
            this.TopTool_CellSetting_SingleRandom.Click += new System.EventHandler(this.TopTool_CellSetting_SingleRandom_Click);
            this.TopTool_CellSetting_MultipleRandom.Name = "TopTool_CellSetting_MultipleRandom";
            this.TopTool_CellSetting_MultipleRandom.Text = "多组示例数设置";
            this.TopTool_CellSetting_MultipleRandom.Click += new System.EventHandler(this.TopTool_CellSetting_MultipleRandom_Click);
            this.TopTool_CellSetting_Jian.Name = "TopTool_CellSetting_Jian";
            this.TopTool_CellSetting_Jian.Text = "新规范设置";
            this.TopTool_CellSetting_Jian.Click += new System.EventHandler(this.TopTool_CellSetting_Jian_Click);
            this.TopTool_CellSetting_JianV3Setting.Name = "TopTool_CellSetting_JianV3Setting";
            this.TopTool_CellSetting_JianV3Setting.Text = "检验批设置（v3）";
            this.TopTool_CellSetting_JianV3Setting.Click += new System.EventHandler(this.TopTool_CellSetting_JianV3Setting_Click);
            this.TopTool_CellSetting_JianV4Setting.Name = "TopTool_CellSetting_JianV4Setting";
            this.TopTool_CellSetting_JianV4Setting.Text = "检验批设置";
            this.TopTool_CellSetting_JianV4Setting.Click += new System.EventHandler(this.TopTool_CellSetting_JianV4Setting_Click);
            this.TopTool_CellSetting_JianV42Setting.Name = "TopTool_CellSetting_JianV42Setting";
            this.TopTool_CellSetting_JianV42Setting.Text = "检验批设置（v4.2）";
            this.TopTool_CellSetting_JianV42Setting.Click += new System.EventHandler(this.TopTool_CellSetting_JianV42Setting_Click);
            this.TopTool_CellSetting_PZHGL.Name = "TopTool_CellSetting_PZHGL";
            this.TopTool_CellSetting_PZHGL.Text = "平均合格率设置";
            this.TopTool_CellSetting_PZHGL.Click += new System.EventHandler(this.TopTool_CellSetting_PZHGL_Click);
            this.TopTool_Random.Name = "TopTool_Random";
            this.TopTool_Random.Text = "示例数";
            this.TopTool_Random.Click += new System.EventHandler(this.TopTool_Random_Click);
            this.TopToolTest.Name = "TopToolTest";
            this.TopToolTest.Text = "试验数";
            this.TopToolTest.Click += new System.EventHandler(this.TopToolTest_Click);
            this.TopTool_Separator4.Name = "TopTool_Separator4";
            this.TopTool_Print.Name = "TopTool_Print";
            this.TopTool_Print.Text = "打印";
            this.TopTool_Print.Click += new System.EventHandler(this.TopTool_Print_Click);
            this.TopTool_PrintPreview.Name = "TopTool_PrintPreview";
            this.TopTool_PrintPreview.Text = "打印预览";
            this.TopTool_PrintPreview.Click += new System.EventHandler(this.TopTool_PrintPreview_Click);
            this.TopTool_Export.Name = "TopTool_Export";
            this.TopTool_Export.Text = "导出组卷";
            this.TopTool_Export.Click += new System.EventHandler(this.TopTool_Export_Click);
            this.TopTool_Backup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopTool_Backup_BackupCurrentProject,
            this.TopTool_Backup_Export,
            this.TopTool_Backup_Import,
            this.TopTool_Backup_Yun});
            this.TopTool_Backup.Name = "TopTool_Backup";
            this.TopTool_Backup.Text = "备份";
            this.TopTool_Backup_BackupCurrentProject.Name = "TopTool_Backup_BackupCurrentProject";
            this.TopTool_Backup_BackupCurrentProject.Text = "备份当前工程";
            this.TopTool_Backup_BackupCurrentProject.Click += new System.EventHandler(this.TopTool_Backup_BackupCurrentProject_Click);
            this.TopTool_Backup_Export.Name = "TopTool_Backup_Export";
            this.TopTool_Backup_Export.Text = "导出数据";
            this.TopTool_Backup_Export.Click += new System.EventHandler(this.TopTool_Backup_Export_Click);
            this.TopTool_Backup_Import.Name = "TopTool_Backup_Import";
            this.TopTool_Backup_Import.Text = "导入数据";
            this.TopTool_Backup_Import.Click += new System.EventHandler(this.TopTool_Backup_Import_Click);
            this.TopTool_Backup_Yun.Name = "TopTool_Backup_Yun";
            this.TopTool_Backup_Yun.Text = "云备份";
            this.TopTool_Backup_Yun.Click += new System.EventHandler(this.TopTool_Backup_Yun_Click);
            this.TopTool_Separator5.Name = "TopTool_Separator5";
            this.TopTool_Li.Name = "TopTool_Li";
            this.TopTool_Li.Text = "示例规范";
            this.TopTool_Li.Click += new System.EventHandler(this.TopTool_Li_Click);
            this.TopTool_MbRelation.Name = "TopTool_MbRelation";
            this.TopTool_MbRelation.Text = "关联表格";
            this.TopTool_MbRelation.Click += new System.EventHandler(this.TopTool_MbRelation_Click);
            this.TopTool_Nav.Name = "TopTool_Nav";
            this.TopTool_Nav.Text = "新手引导";
            this.TopTool_Nav.Click += new System.EventHandler(this.TopTool_Nav_Click);
            this.TopTool_Separator6.Name = "TopTool_Separator6";
            this.TopTool_Buy.Name = "TopTool_Buy";
            this.TopTool_Buy.Text = "购买";
            this.TopTool_Buy.Click += new System.EventHandler(this.TopTool_Buy_Click);
            this.TopTool_OnlineCourse.Name = "TopTool_OnlineCourse";
            this.TopTool_OnlineCourse.Text = "教程";
            this.TopTool_OnlineCourse.Click += new System.EventHandler(this.TopTool_OnlineCourse_Click);
            this.TopTool_Service.Name = "TopTool_Service";
            this.TopTool_Service.Text = "客服";
            this.TopTool_Service.Click += new System.EventHandler(this.TopTool_Service_Click);
            this.TopTool_Exit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopTool_ReStart});
            this.TopTool_Exit.Name = "TopTool_Exit";
            this.TopTool_Exit.Text = "退出";
            this.TopTool_Exit.ButtonClick += new System.EventHandler(this.TopTool_Exit_ButtonClick);
            this.TopTool_Exit.Click += new System.EventHandler(this.TopTool_Exit_Click);
            this.TopTool_ReStart.Name = "TopTool_ReStart";
            this.TopTool_ReStart.Text = "重新登录";
            this.TopTool_ReStart.Click += new System.EventHandler(this.TopTool_ReStart_Click);
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.Location = new System.Drawing.Point(0, 65);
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
            this.MainSplitContainer1.Size = new System.Drawing.Size(1354, 437);
            this.MainSplitContainer1.SplitterDistance = 310;
            this.MainSplitContainer1.SplitterType = NY.Common.WinForm.UserControls.SplitContainerType.NoShow;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 2;
            this.MainSplitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.MainSplitContainer1_SplitterMoved);
            // 
            // Tab1
            // 
            this.Tab1.Controls.Add(this.TabPage11);
            this.Tab1.Controls.Add(this.TabPage12);
            this.Tab1.Controls.Add(this.TabPage13);
            this.Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab1.Location = new System.Drawing.Point(0, 0);
            this.Tab1.Name = "Tab1";
            this.Tab1.SelectedIndex = 0;
            this.Tab1.Size = new System.Drawing.Size(310, 437);
            this.Tab1.TabIndex = 0;
            this.Tab1.SelectedIndexChanged += new System.EventHandler(this.Tab1_SelectedIndexChanged);
            // 
            // TabPage11
            // 
            this.TabPage11.Name = "TabPage11";
            this.TabPage11.TabIndex = 0;
            this.TabPage11.Text = "我的工程";
            this.TabPage11.UseVisualStyleBackColor = true;
            // 
            // TabPage12
            // 
            this.TabPage12.Name = "TabPage12";
            this.TabPage12.TabIndex = 1;
            this.TabPage12.Text = "我的文件";
            this.TabPage12.UseVisualStyleBackColor = true;
            // 
            // TabPage13
            // 
            this.TabPage13.Name = "TabPage13";
            this.TabPage13.TabIndex = 2;
            this.TabPage13.Text = "回收站";
            this.TabPage13.UseVisualStyleBackColor = true;
            // 
            // MainSplitContainer2
            // 
            this.MainSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.MainSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer2.Name = "MainSplitContainer2";
            // 
            // MainSplitContainer2.Panel1
            // 
            this.MainSplitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.MainSplitContainer2.Panel1MinSize = 0;
            // 
            // MainSplitContainer2.Panel2
            // 
            this.MainSplitContainer2.Panel2.Controls.Add(this.Tab2);
            this.MainSplitContainer2.Size = new System.Drawing.Size(1034, 437);
            this.MainSplitContainer2.SplitterDistance = 704;
            this.MainSplitContainer2.SplitterType = NY.Common.WinForm.UserControls.SplitContainerType.Tip;
            this.MainSplitContainer2.SplitterWidth = 10;
            this.MainSplitContainer2.TabIndex = 0;
            this.MainSplitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.MainSplitContainer2_SplitterMoved);
            // 
            // Tab2
            // 
            this.Tab2.Controls.Add(this.TabPage21);
            this.Tab2.Controls.Add(this.TabPage23);
            this.Tab2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab2.Location = new System.Drawing.Point(0, 0);
            this.Tab2.Name = "Tab2";
            this.Tab2.SelectedIndex = 0;
            this.Tab2.Size = new System.Drawing.Size(320, 437);
            this.Tab2.TabIndex = 0;
            this.Tab2.SelectedIndexChanged += new System.EventHandler(this.Tab2_SelectedIndexChanged);
            // 
            // TabPage21
            // 
            this.TabPage21.Name = "TabPage21";
            this.TabPage21.TabIndex = 0;
            this.TabPage21.Text = "模板库";
            this.TabPage21.UseVisualStyleBackColor = true;
            // 
            // TabPage23
            // 
            this.TabPage23.Name = "TabPage23";
            this.TabPage23.TabIndex = 1;
            this.TabPage23.Text = "我的表格";
            this.TabPage23.UseVisualStyleBackColor = true;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusStripStatusText});
            this.StatusStrip.Location = new System.Drawing.Point(0, 502);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1354, 22);
            this.StatusStrip.TabIndex = 3;
            // 
            // StatusStripStatusText
            // 
            this.StatusStripStatusText.Name = "StatusStripStatusText";
            this.StatusStripStatusText.Spring = true;
            this.StatusStripStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NotifyMenu
            // 
            this.NotifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NotifyMenu_ImportData,
            this.NotifyMenu_ExportData,
            this.NotifyMenu_GcYun,
            this.NotifyMenu_Separator1,
            this.NotifyMenu_Exit});
            this.NotifyMenu.Name = "NotifyMenu";
            this.NotifyMenu_ImportData.Name = "NotifyMenu_ImportData";
            this.NotifyMenu_ImportData.Text = "导入数据";
            this.NotifyMenu_ImportData.Click += new System.EventHandler(this.NotifyMenu_ImportData_Click);
            this.NotifyMenu_ExportData.Name = "NotifyMenu_ExportData";
            this.NotifyMenu_ExportData.Text = "导出数据";
            this.NotifyMenu_ExportData.Click += new System.EventHandler(this.NotifyMenu_ExportData_Click);
            this.NotifyMenu_GcYun.Name = "NotifyMenu_GcYun";
            this.NotifyMenu_GcYun.Text = "云备份";
            this.NotifyMenu_GcYun.Click += new System.EventHandler(this.NotifyMenu_GcYun_Click);
            this.NotifyMenu_Separator1.Name = "NotifyMenu_Separator1";
            this.NotifyMenu_Exit.Name = "NotifyMenu_Exit";
            this.NotifyMenu_Exit.Text = "退出";
            this.NotifyMenu_Exit.Click += new System.EventHandler(this.NotifyMenu_Exit_Click);
            // 
            // NotifyIcon
            // 
            this.NotifyIcon.ContextMenuStrip = this.NotifyMenu;
            this.NotifyIcon.Visible = true;
            this.NotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDoubleClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1354, 524);
            this.Controls.Add(this.MainSplitContainer1);
            this.Controls.Add(this.TopTool);
            this.Controls.Add(this.TopMenu);
            this.Controls.Add(this.StatusStrip);
            this.MainMenuStrip = this.TopMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "内业资料管理系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.TopMenu.ResumeLayout(false);
            this.TopMenu.PerformLayout();
            this.TopTool.ResumeLayout(false);
            this.TopTool.PerformLayout();
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.Tab1.ResumeLayout(false);
            this.MainSplitContainer2.Panel2.ResumeLayout(false);
            this.MainSplitContainer2.ResumeLayout(false);
            this.Tab2.ResumeLayout(false);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.NotifyMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NY.Common.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private NY.Common.WinForm.UserControls.SplitContainer MainSplitContainer2;
        private System.Windows.Forms.MenuStrip TopMenu;
        private System.Windows.Forms.ToolStrip TopTool;
        private System.Windows.Forms.TabControl Tab1;
        private System.Windows.Forms.TabPage TabPage11;
        private System.Windows.Forms.TabPage TabPage12;
        private System.Windows.Forms.TabPage TabPage13;
        private System.Windows.Forms.TabControl Tab2;
        private System.Windows.Forms.TabPage TabPage21;
        private System.Windows.Forms.TabPage TabPage23;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusStripStatusText;
        private System.Windows.Forms.ContextMenuStrip NotifyMenu;
        private System.Windows.Forms.NotifyIcon NotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Create;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_OpenProject;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Close;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Project_Separator1;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_AllProjectInfo;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Copy;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_BuildBYD;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Project_Separator2;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Backup;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_BackupCurrentProject;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Export;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Import;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_YunBackup;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Project_Separator3;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Print;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_PrintView;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Project_Separator4;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_ReLogin;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Project_Exit;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_File;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_File_BuildOriginalRecord;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_File_Random;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfFileOfClearSelectCellsLink;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfFileOfCellLock;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfFileOfCollectionAll;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Replace;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Find;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Edit_Separator1;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Cut;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Copy;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Paste;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_UnDo;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_ReDo;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_PasteWhat;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Edit_Separator2;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Clear;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Clear_Text;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Clear_Image;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Clear_ExcelFormula;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Clear_Format;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_Clear_All;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Edit_Separator3;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_InsertImage;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_InsertImage_FromFile;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_InsertImage_CutScreen;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_InsertImage_Sign1;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_InsertImage_Sign2;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_InsertImage_Sign3;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Edit_RemoveImage;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_CellProperty;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Format_Separator1;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_DateSetting;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_Date_Add;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_Date_Clear;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Format_Separator2;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_Checkbox;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_Checkbox_Add;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_Checkbox_Remove;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_SetRemark;
        private System.Windows.Forms.ToolStripSeparator TopMenu_Format_Separator3;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Format_PageSetting;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfTemplate;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfTemplateOfSwitch;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfTemplateOfManager;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfTemplateOfSystemTemplate;
        private System.Windows.Forms.ToolStripSeparator TopMenuOfTemplateSeparator1;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfTemplateOfCheckUpgrade;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfSystem;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfSystemOfSystemSetting;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfSystemOfDefaultProjectInfo;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfHelp;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfHelpOfChm;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Help_QuickNav;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfHelpOfOnlineCourse;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfHelpOfFeedback;
        private System.Windows.Forms.ToolStripSeparator TopMenuOfHelpSeparator1;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfHelpOfAppUpdate;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Help_ClearTempFile;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Help_CellVar;
        private System.Windows.Forms.ToolStripSeparator TopMenuOfHelpSeparator2;
        private System.Windows.Forms.ToolStripMenuItem TopMenuOfHelpOfAbout;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Manager;
        private System.Windows.Forms.ToolStripMenuItem TopMenu_Manager_TemplateFileEditor;
        private System.Windows.Forms.ToolStripButton TopTool_ProjectInfo;
        private System.Windows.Forms.ToolStripButton TopTool_QuicklyCreate;
        private System.Windows.Forms.ToolStripSeparator TopTool_Separator1;
        private System.Windows.Forms.ToolStripButton TopTool_Find;
        private System.Windows.Forms.ToolStripButton TopTool_CellDesign;
        private System.Windows.Forms.ToolStripButton TopTool_CutScreen;
        private System.Windows.Forms.ToolStripButton TopTool_Char;
        private System.Windows.Forms.ToolStripSeparator TopTool_Separator2;
        private System.Windows.Forms.ToolStripButton TopTool_BuildOriginalRecord;
        private System.Windows.Forms.ToolStripButton TopTool_CapationUpdate;
        private System.Windows.Forms.ToolStripButton TopTool_BaoYan;
        private System.Windows.Forms.ToolStripButton TopTool_Collect;
        private System.Windows.Forms.ToolStripSeparator TopTool_Separator3;
        private System.Windows.Forms.ToolStripDropDownButton TopTool_CellSetting;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_SingleRandom;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_MultipleRandom;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_Jian;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_JianV3Setting;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_JianV4Setting;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_JianV42Setting;
        private System.Windows.Forms.ToolStripMenuItem TopTool_CellSetting_PZHGL;
        private System.Windows.Forms.ToolStripButton TopTool_Random;
        private System.Windows.Forms.ToolStripButton TopToolTest;
        private System.Windows.Forms.ToolStripSeparator TopTool_Separator4;
        private System.Windows.Forms.ToolStripButton TopTool_Print;
        private System.Windows.Forms.ToolStripButton TopTool_PrintPreview;
        private System.Windows.Forms.ToolStripButton TopTool_Export;
        private System.Windows.Forms.ToolStripDropDownButton TopTool_Backup;
        private System.Windows.Forms.ToolStripMenuItem TopTool_Backup_BackupCurrentProject;
        private System.Windows.Forms.ToolStripMenuItem TopTool_Backup_Export;
        private System.Windows.Forms.ToolStripMenuItem TopTool_Backup_Import;
        private System.Windows.Forms.ToolStripMenuItem TopTool_Backup_Yun;
        private System.Windows.Forms.ToolStripSeparator TopTool_Separator5;
        private System.Windows.Forms.ToolStripButton TopTool_Li;
        private System.Windows.Forms.ToolStripButton TopTool_MbRelation;
        private System.Windows.Forms.ToolStripButton TopTool_Nav;
        private System.Windows.Forms.ToolStripSeparator TopTool_Separator6;
        private System.Windows.Forms.ToolStripButton TopTool_Buy;
        private System.Windows.Forms.ToolStripButton TopTool_OnlineCourse;
        private System.Windows.Forms.ToolStripButton TopTool_Service;
        private System.Windows.Forms.ToolStripSplitButton TopTool_Exit;
        private System.Windows.Forms.ToolStripMenuItem TopTool_ReStart;
        private System.Windows.Forms.ToolStripMenuItem NotifyMenu_ImportData;
        private System.Windows.Forms.ToolStripMenuItem NotifyMenu_ExportData;
        private System.Windows.Forms.ToolStripMenuItem NotifyMenu_GcYun;
        private System.Windows.Forms.ToolStripSeparator NotifyMenu_Separator1;
        private System.Windows.Forms.ToolStripMenuItem NotifyMenu_Exit;
    }
}
