/*
 * Lets the user pick project files, downloaded template groups and several kinds of user and
 * system data, then writes them into one package file at a location the user chooses. When the
 * form is shown, the project tree is filled from the account's project folder, and the template
 * tree from downloaded templates grouped by province and profession. The export button runs Ok. Ok
 * reads the checked tree leaves and checkboxes, asks for a destination and a file name, then runs
 * BuildPackage inside a progress task and copies the temporary zip to the chosen file. Tree nodes
 * carry their payload in Tag (a full path for projects, a TemplateModel for templates), and Ok
 * casts it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NY.Common;
using NY.Common.Extensions;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;

using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.Common;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.Contract.Configs;

namespace FENSATRA.App.v2.Forms.Common
{

    public class ExportForm : NY.Common.WinForm.Dialogs.DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        /// <summary>
        /// Optional full path of a project to pre-check. LoadProjects compares it to each file path
        /// ignoring case; when it is null or empty, nothing is pre-checked.
        /// </summary>
        private string _defulatIncludeProjectPath;

        private Panel panel2;
        private System.ComponentModel.IContainer components = null;
        private Button OkButton;
        private CheckBox UserTableDataCheckBox;
        private CheckBox UserSettingDataCheckBox;
        private CheckBox UserRelationDataCheckBox;
        private Label label3;
        private Label label2;
        private TreeView ProjectTreeView;
        private CheckBox UserPartCheckBox;
        private CheckBox UserAxisCheckBox;
        private CheckBox UserLiDataCheckBox;
        private TreeView TemplateTreeView;
        private ImageList TreeViewNodeImageList;
        private CheckBox SystemDataCheckBox;

        public ExportForm(
            ICommandSender commandSender
            , IEventPublisher eventPublisher
            , ILogFactory logFactory
            , string defulatIncludeProjectPath = null)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<ExportForm>();
            _defulatIncludeProjectPath = defulatIncludeProjectPath;

            InitializeComponent();

            // These six boxes are forced off after InitializeComponent, so they override any
            // designer state; SystemDataCheckBox keeps whatever the designer gives it.
            UserRelationDataCheckBox.Checked = false;
            UserSettingDataCheckBox.Checked = false;
            UserTableDataCheckBox.Checked = false;
            UserAxisCheckBox.Checked = false;
            UserPartCheckBox.Checked = false;
            UserLiDataCheckBox.Checked = false;
        }

        /// <summary>
        /// Folder nodes carry no Tag. Ok reads only the children of root nodes, so a root's Tag is
        /// never cast.
        /// </summary>
        private TreeNode MappingFolder(string name)
        {
            TreeNode node = new TreeNode();
            node.Text = name;
            node.ImageKey = "folder";
            node.SelectedImageKey = "folder";
            return node;
        }

        /// <summary>
        /// Text shows only the file name, while Tag keeps the full path that Ok casts back to
        /// string and hands to the export command.
        /// </summary>
        private TreeNode MappingProjectFile(string fileName)
        {
            TreeNode node = new TreeNode();
            node.Text = Path.GetFileName(fileName);
            node.Tag = fileName;
            node.ImageKey = "ny";
            node.SelectedImageKey = "ny";
            return node;
        }

        /// <summary>
        /// Returns the path of a temporary zip under the template path, named by local time to the
        /// second (yyyyMMddHHmmss, 14 digits). Two builds in the same second therefore get the same
        /// name. The account name is fetched with its own command just before ExportCommand is
        /// sent.
        /// </summary>
        private string BuildPackage(
            List<string> exportProjectFileNames
            , List<TemplateModel> exportTemplate
            , bool exportUserRelation
            , bool exportUserSetting
            , bool exportUserAxis
            , bool exportUserPart
            , bool exportUserTable
            , bool exportUserLi
            , bool exportSystemDb)
        {
            var packageFileName = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), string.Format("{0}.zip", DateTime.Now.ToString("yyyyMMddHHmmss")));
            _commandSender.Send(new ExportCommand()
            {
                Creator = _commandSender.SendAndGetResult<string, GetUserAccountNameCommand>(new GetUserAccountNameCommand(), m => m.ReturnAccountName),
                OutputPakcageFileName = packageFileName,
                ProjectFileNames = exportProjectFileNames,
                Templates = (exportTemplate == null ? null : exportTemplate.Mapping(m => new ExportCommand.TemplateModel() { ProfessionId = m.ProfessionId, ProvinceId = m.ProvinceId })),
                UserRelation = exportUserRelation,
                UserSetting = exportUserSetting,
                UserAxis = exportUserAxis,
                UserPart = exportUserPart,
                UserTable = exportUserTable,
                UserLi = exportUserLi,
                SystemFbfx = exportSystemDb,
                SystemTag = exportSystemDb
            });
            return packageFileName;
        }

        /// <summary>
        /// The steps run in order: gather selections, reject an empty selection, choose a location,
        /// choose a file name, then export. Cancelling either dialog returns without exporting.
        /// </summary>
        private void Ok()
        {
            List<string> exportProjectFileNames = new List<string>();
            // The project tree has two levels. Only leaves under each root are read; a root's own
            // check state matters only through AfterCheck, which copies it to its children.
            foreach (TreeNode parent in ProjectTreeView.Nodes)
            {
                foreach (TreeNode subNode in parent.Nodes)
                {
                    if (subNode.Checked)
                    {
                        exportProjectFileNames.Add((string)subNode.Tag);
                    }
                }
            }

            List<TemplateModel> exportTemplates = new List<TemplateModel>();
            // The template tree has a single root at index 0 when filled. The count check keeps an
            // unfilled tree from throwing.
            if (TemplateTreeView.Nodes.Count > 0)
            {
                foreach (TreeNode subNode in TemplateTreeView.Nodes[0].Nodes)
                {
                    if (subNode.Checked)
                    {
                        exportTemplates.Add((TemplateModel)subNode.Tag);
                    }
                }
            }

            // The states are read into locals here, and the progress-task lambda below uses these
            // captured values instead of touching the controls.
            bool exportUserRelation = UserRelationDataCheckBox.Checked;
            bool exportUserSetting = UserSettingDataCheckBox.Checked;
            bool exportUserAxis = UserAxisCheckBox.Checked;
            bool exportUserPart = UserPartCheckBox.Checked;
            bool exportUserTable = UserTableDataCheckBox.Checked;
            bool exportUserLi = UserLiDataCheckBox.Checked;
            bool exportSystemDb = SystemDataCheckBox.Checked;

            // With no leaf checked and all seven boxes off, a BizException stops the export before
            // any dialog appears.
            if (exportProjectFileNames.Count == 0
                && exportTemplates.Count == 0
                && !exportUserRelation
                && !exportUserSetting
                && !exportUserAxis
                && !exportUserPart
                && !exportUserTable
                && !exportUserLi
                && !exportSystemDb)
            {
                throw new BizException("请先选择要导出的数据");
            }

            // Returns the Code of the pressed button. Escape maps to "3", which is handled like
            // cancel.
            var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "请选择导出位置"
                , new List<MessageDialog.ButtonItem>()
                {
                    new MessageDialog.ButtonItem(){ Code = "1", Text = "那云U盘" },
                    new MessageDialog.ButtonItem(){ Code = "2", Text = "其他位置" },
                    new MessageDialog.ButtonItem(){ Code = "3", Text = "取消", Key = System.Windows.Forms.Keys.Escape }
                });

            if (resultCode == "3")
            {
                return;
            }

            string defaultDesPath;
            if (resultCode == "2")
            {
                defaultDesPath = null;
            }
            else if (resultCode == "1")
            {
                // Option "1" takes the first path from GetUDiskPath and creates a fixed subfolder
                // on it if it is missing. That folder is only the save dialog's starting
                // directory. No drive found raises a BizException.
                var udiskPaths = Utils.UDiskUtiles.GetUDiskPath();
                if (!CollectionUtils.HasLength(udiskPaths)) { throw new BizException("未找到那云U盘"); }
                defaultDesPath = IOUtils.PathCombine(udiskPaths.FirstOrDefault(), "那云文件");
                if (!Directory.Exists(defaultDesPath)) { Directory.CreateDirectory(defaultDesPath); }
            }
            else
            {
                // Only the three codes above are expected; anything else throws.
                throw new ArgumentOutOfRangeException("resultCode");
            }

            string exportFileName;
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = Configs.PackageFileFilter;
                // The suggested name joins a prefix, today's date in year/month/day form and the
                // package extension.
                saveDialog.FileName = string.Format("那云数据包_{0}{1}", DateTime.Now.ToString("yyyy年MM月dd日"), Configs.PackageFileExtensions);
                if (!string.IsNullOrEmpty(defaultDesPath))
                {
                    saveDialog.InitialDirectory = defaultDesPath;
                }
                if (saveDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    exportFileName = saveDialog.FileName;
                    // A typed name without the extension gets it appended. For example, "backup"
                    // becomes "backup" plus Configs.PackageFileExtensions, and a name that already
                    // ends with it is left unchanged.
                    if (!exportFileName.EndsWith(Configs.PackageFileExtensions))
                    {
                        exportFileName += Configs.PackageFileExtensions;
                    }
                }
                else
                {
                    return;
                }
            }


            ProgressTaskForm.Start("导出数据", false, (progressReport, checkCancel, form) =>
            {
                // Progress is reported only twice: -1 before the build and 100 after the copy.
                progressReport(-1, null);
                var tempPackageFileName = BuildPackage(
                    exportProjectFileNames
            , exportTemplates
            , exportUserRelation
            , exportUserSetting
            , exportUserAxis
            , exportUserPart
            , exportUserTable
            , exportUserLi
            , exportSystemDb);
                // The temporary zip is copied to the user's file and then registered with
                // RecordTempFileOrFolderCommand instead of being deleted here.
                IOUtils.CopyFile(tempPackageFileName, exportFileName, true);
                _commandSender.Send(new RecordTempFileOrFolderCommand() { Type = RecordTempFileOrFolderCommand.InfoType.File, Path = tempPackageFileName });
                progressReport(100, null);

            }, (form) =>
            {
                // Runs after the work succeeds: shows a message, opens the folder with the file
                // selected, then closes this form through Invoke so Close runs on the form's
                // thread.
                MessageBox.Show(form, "导出成功");
                ComputerUtils.OpenFolderAndSelectFile(exportFileName);

                this.Invoke(() =>
                {
                    this.Close();
                });
            }, null, null, _log, 500);
        }

        /// <summary>
        /// Returns the files directly in the account's project folder that match the project
        /// extension; subfolders are not searched. The list is empty when the folder does not
        /// exist.
        /// </summary>
        private List<string> GetAccountProjectFiles()
        {
            List<string> files = new List<string>();
            var dir = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件");
            if (Directory.Exists(dir))
            {
                var fs = Directory.GetFiles(dir, string.Format("*{0}", Configs.ProjectFileExtensions), SearchOption.TopDirectoryOnly);
                foreach (var f in fs)
                {
                    files.Add(f);
                }
            }
            return files;
        }

        private void LoadProjects()
        {
            ProjectTreeView.Nodes.Clear();

            var accountProjectFilse = GetAccountProjectFiles();

            TreeNode projectFolderNode;
            {
                // The root folder node is added, expanded and made visible even when no project
                // files exist.
                projectFolderNode = MappingFolder("工程文件").AddTo(ProjectTreeView);
                foreach (var f in accountProjectFilse)
                {
                    var fNode = MappingProjectFile(f).AddTo(projectFolderNode);

                    //默认选中工程
                    if (!string.IsNullOrEmpty(_defulatIncludeProjectPath))
                    {
                        // Checking a leaf here fires AfterCheck, but a leaf has no children, so
                        // nothing spreads to other nodes.
                        if (f.Equals(_defulatIncludeProjectPath, StringComparison.OrdinalIgnoreCase))
                        {
                            fNode.Checked = true;
                            fNode.EnsureVisible();
                        }
                    }
                }
                projectFolderNode.Expand();
                projectFolderNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Builds one template entry per distinct (province, profession) pair, treating a null id
        /// as 0. Province 0 is shown as nationwide and profession 0 as general, and the pair (0,0)
        /// is skipped. For example, models with (3, null), (3, null) and (3, 5) give two entries,
        /// (3, 0) and (3, 5). A model with (null, null) gives none.
        /// </summary>
        private void LoadTemplates()
        {
            TemplateTreeView.Nodes.Clear();

            List<TemplateModel> list = new List<TemplateModel>();
            // A null result from the command becomes an empty list, so the tree then shows only
            // the empty root folder.
            List<GetDownladedMbCommand.MbModel> mBs = (_commandSender.SendAndGetResult<List<GetDownladedMbCommand.MbModel>, GetDownladedMbCommand>(new GetDownladedMbCommand(), m => m.ReturnMbs) ?? new List<GetDownladedMbCommand.MbModel>()).OrderByAsc(m => m.ProvinceId ?? 0);
            Dictionary<int, List<GetDownladedMbCommand.MbModel>> mBGroups = CollectionUtils.Grouping(mBs, m => m.ProvinceId ?? 0);
            foreach (var g in mBGroups)
            {
                var provinceId = g.Key;
                string provinceName;
                if (provinceId == 0) { provinceName = "全国"; }
                else { provinceName = Provinces.ProvinceNames.GetValue(provinceId); }

                // GroupBy here yields the distinct profession ids, which are sorted ascending; the
                // models themselves are not kept.
                var professionMbs = CollectionUtils.GroupBy(g.Value, m => m.ProfessionId ?? 0).OrderByAsc(m => m);
                foreach (var p in professionMbs)
                {
                    var professionId = p;
                    if (provinceId == 0 && professionId == 0) { continue; }
                    string professionName;
                    if (professionId == 0) { professionName = "通用"; }
                    else { professionName = Professions.ProfessionNames.GetValue(professionId); }
                    // A 0 id is mapped back to null, so the export command receives null for "all
                    // provinces" or "general" rather than 0.
                    list.Add(new TemplateModel() { ProvinceId = provinceId == 0 ? null : (int?)provinceId, ProfessionId = professionId == 0 ? null : (int?)professionId, Title = string.Format("{0}{1}", provinceName, professionName) });
                }
            }

            TreeNode templateFolderNode;
            templateFolderNode = MappingFolder("模板库").AddTo(TemplateTreeView);
            foreach (var t in list)
            {
                TreeNode tNode = new TreeNode();
                tNode.Text = t.ToString();
                tNode.Tag = t;
                tNode.ImageKey = "ny";
                tNode.SelectedImageKey = "ny";
                templateFolderNode.Nodes.Add(tNode);
            }
            templateFolderNode.Expand();
        }

        private class ProjectModel
        {
            public ProjectModel(string fileName)
            {
                FileName = fileName;
            }
            public string FileName { get; set; }

            public override string ToString()
            {
                return Path.GetFileName(FileName);
            }
        }

        /// <summary>
        /// Stored in each template node's Tag and passed back by Ok. A null id means nationwide or
        /// general, and Title is only used as the node text through ToString.
        /// </summary>
        private class TemplateModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }

            public string Title { get; set; }

            public override string ToString()
            {
                return Title;
            }
        }



        protected override bool HandleEnterKey
        {
            get
            {
                return false;
            }
        }


        #region 界面事件

        #region 窗体加载事件

        /// <summary>
        /// Both trees are filled only on Shown. Until then the project tree is empty, and Ok's
        /// count check covers an empty template tree.
        /// </summary>
        private void ExportForm_Shown(object sender, EventArgs e)
        {
            LoadProjects();
            LoadTemplates();
        }

        #endregion

        #region 导出按钮事件处理

        private void OkButton_Click(object sender, EventArgs e)
        {
            Ok();
        }

        #endregion

        /// <summary>
        /// Checking or unchecking a parent sets every child to the same state. Each child's change
        /// raises AfterCheck again, which returns at once because leaves have no children. Checking
        /// a child never updates its parent.
        /// </summary>
        private void ProjectTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                bool isChecked = e.Node.Checked;
                foreach (TreeNode subNode in e.Node.Nodes)
                {
                    subNode.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// Works the same as the project tree: a parent's state is copied to every child, and
        /// leaves stop the recursion.
        /// </summary>
        private void TemplateTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                bool isChecked = e.Node.Checked;
                foreach (TreeNode subNode in e.Node.Nodes)
                {
                    subNode.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// Toggles all seven boxes together: if every one is checked, all are cleared; otherwise
        /// all are checked. For example, with five checked, all seven become checked.
        /// </summary>
        private void OtherDataLabel_DoubleClick(object sender, EventArgs e)
        {
            bool isAllChecked;
            if (UserTableDataCheckBox.Checked
            && UserLiDataCheckBox.Checked
            && UserRelationDataCheckBox.Checked
            && UserAxisCheckBox.Checked
            && UserPartCheckBox.Checked
            && UserSettingDataCheckBox.Checked
            && SystemDataCheckBox.Checked)
            {
                isAllChecked = false;
            }
            else
            {
                isAllChecked = true;
            }
            UserTableDataCheckBox.Checked = isAllChecked;
            UserLiDataCheckBox.Checked = isAllChecked;
            UserRelationDataCheckBox.Checked = isAllChecked;
            UserAxisCheckBox.Checked = isAllChecked;
            UserPartCheckBox.Checked = isAllChecked;
            UserSettingDataCheckBox.Checked = isAllChecked;
            SystemDataCheckBox.Checked = isAllChecked;
        }

        #endregion

        #region 自动生成代码

        /// <summary>
        /// components owns the image list created in InitializeComponent, so disposing it releases
        /// the tree icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image keys "folder" and "ny" set on TreeViewNodeImageList are the ones
        /// MappingFolder, MappingProjectFile and LoadTemplates assign. Renaming them here would
        /// leave those nodes without their icons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.OkButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SystemDataCheckBox = new System.Windows.Forms.CheckBox();
            this.TemplateTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.UserLiDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserPartCheckBox = new System.Windows.Forms.CheckBox();
            this.UserAxisCheckBox = new System.Windows.Forms.CheckBox();
            this.ProjectTreeView = new System.Windows.Forms.TreeView();
            this.UserTableDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserSettingDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserRelationDataCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OkButton.ForeColor = System.Drawing.Color.White;
            this.OkButton.Location = new System.Drawing.Point(457, 278);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(80, 26);
            this.OkButton.TabIndex = 52;
            this.OkButton.Text = "导出";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SystemDataCheckBox);
            this.panel2.Controls.Add(this.TemplateTreeView);
            this.panel2.Controls.Add(this.UserLiDataCheckBox);
            this.panel2.Controls.Add(this.UserPartCheckBox);
            this.panel2.Controls.Add(this.UserAxisCheckBox);
            this.panel2.Controls.Add(this.ProjectTreeView);
            this.panel2.Controls.Add(this.OkButton);
            this.panel2.Controls.Add(this.UserTableDataCheckBox);
            this.panel2.Controls.Add(this.UserSettingDataCheckBox);
            this.panel2.Controls.Add(this.UserRelationDataCheckBox);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(550, 314);
            this.panel2.TabIndex = 1;
            // 
            // SystemDataCheckBox
            // 
            this.SystemDataCheckBox.AutoSize = true;
            this.SystemDataCheckBox.Location = new System.Drawing.Point(471, 254);
            this.SystemDataCheckBox.Name = "SystemDataCheckBox";
            this.SystemDataCheckBox.Size = new System.Drawing.Size(60, 16);
            this.SystemDataCheckBox.TabIndex = 60;
            this.SystemDataCheckBox.Text = "系统DB";
            this.SystemDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // TemplateTreeView
            // 
            this.TemplateTreeView.CheckBoxes = true;
            this.TemplateTreeView.ImageIndex = 0;
            this.TemplateTreeView.ImageList = this.TreeViewNodeImageList;
            this.TemplateTreeView.Location = new System.Drawing.Point(279, 36);
            this.TemplateTreeView.Name = "TemplateTreeView";
            this.TemplateTreeView.SelectedImageIndex = 0;
            this.TemplateTreeView.Size = new System.Drawing.Size(260, 212);
            this.TemplateTreeView.TabIndex = 59;
            this.TemplateTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TemplateTreeView_AfterCheck);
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
            this.TreeViewNodeImageList.Images.SetKeyName(33, "ny");
            // 
            // UserLiDataCheckBox
            // 
            this.UserLiDataCheckBox.AutoSize = true;
            this.UserLiDataCheckBox.Location = new System.Drawing.Point(13, 254);
            this.UserLiDataCheckBox.Name = "UserLiDataCheckBox";
            this.UserLiDataCheckBox.Size = new System.Drawing.Size(48, 16);
            this.UserLiDataCheckBox.TabIndex = 56;
            this.UserLiDataCheckBox.Text = "示例";
            this.UserLiDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserPartCheckBox
            // 
            this.UserPartCheckBox.AutoSize = true;
            this.UserPartCheckBox.Location = new System.Drawing.Point(315, 254);
            this.UserPartCheckBox.Name = "UserPartCheckBox";
            this.UserPartCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserPartCheckBox.TabIndex = 55;
            this.UserPartCheckBox.Text = "常用部位";
            this.UserPartCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserAxisCheckBox
            // 
            this.UserAxisCheckBox.AutoSize = true;
            this.UserAxisCheckBox.Location = new System.Drawing.Point(237, 254);
            this.UserAxisCheckBox.Name = "UserAxisCheckBox";
            this.UserAxisCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserAxisCheckBox.TabIndex = 54;
            this.UserAxisCheckBox.Text = "常用轴线";
            this.UserAxisCheckBox.UseVisualStyleBackColor = true;
            // 
            // ProjectTreeView
            // 
            this.ProjectTreeView.CheckBoxes = true;
            this.ProjectTreeView.ImageIndex = 0;
            this.ProjectTreeView.ImageList = this.TreeViewNodeImageList;
            this.ProjectTreeView.Location = new System.Drawing.Point(10, 36);
            this.ProjectTreeView.Name = "ProjectTreeView";
            this.ProjectTreeView.SelectedImageIndex = 0;
            this.ProjectTreeView.Size = new System.Drawing.Size(260, 212);
            this.ProjectTreeView.TabIndex = 53;
            this.ProjectTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTreeView_AfterCheck);
            // 
            // UserTableDataCheckBox
            // 
            this.UserTableDataCheckBox.AutoSize = true;
            this.UserTableDataCheckBox.Location = new System.Drawing.Point(72, 254);
            this.UserTableDataCheckBox.Name = "UserTableDataCheckBox";
            this.UserTableDataCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserTableDataCheckBox.TabIndex = 5;
            this.UserTableDataCheckBox.Text = "个人表格";
            this.UserTableDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserSettingDataCheckBox
            // 
            this.UserSettingDataCheckBox.AutoSize = true;
            this.UserSettingDataCheckBox.Location = new System.Drawing.Point(393, 254);
            this.UserSettingDataCheckBox.Name = "UserSettingDataCheckBox";
            this.UserSettingDataCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserSettingDataCheckBox.TabIndex = 4;
            this.UserSettingDataCheckBox.Text = "软件设置";
            this.UserSettingDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserRelationDataCheckBox
            // 
            this.UserRelationDataCheckBox.AutoSize = true;
            this.UserRelationDataCheckBox.Location = new System.Drawing.Point(159, 254);
            this.UserRelationDataCheckBox.Name = "UserRelationDataCheckBox";
            this.UserRelationDataCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserRelationDataCheckBox.TabIndex = 3;
            this.UserRelationDataCheckBox.Text = "表格关联";
            this.UserRelationDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(276, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "模板库";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(7, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "工程文件";
            // 
            // ExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 314);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportForm";
            this.ShowIcon = false;
            this.Text = "导出数据";
            this.Shown += new System.EventHandler(this.ExportForm_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }


}
