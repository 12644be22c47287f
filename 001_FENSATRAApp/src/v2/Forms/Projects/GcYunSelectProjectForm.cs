/*
 * Lists the project files found at the top level of the "工程文件" folder under
 * Configs.UserUnityDataFolder as checkable tree nodes, and lets the user pick some of them. The
 * tree is refilled each time the dialog is shown. Select-all and invert buttons change the check
 * marks. OK is accepted only when at least one node is checked. After that, the caller reads the
 * chosen full paths back with GetSelectedProjectFileNames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Utils;
using FENSATRA.App.v2.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    public class GcYunSelectProjectForm : DialogBase
    {

        #region Fields 

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        #endregion

        #region Constructors 

        public GcYunSelectProjectForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<GcYunSelectProjectForm>();
            InitializeComponent();
        }


        #endregion

        #region Public Members




        /// <summary>
        /// Walks only the top-level nodes, which is every node LoadProjects creates, and returns
        /// the full path kept in each checked node's Tag. The list is rebuilt on every call, and it
        /// comes back empty if nothing is checked.
        /// </summary>
        public List<string> GetSelectedProjectFileNames() {
            List<string> list = new List<string>();
            foreach (TreeNode item in ProjectTreeView.Nodes)
            {
                if (item.Checked) {
                    list.Add((string)item.Tag);
                }
            }
            return list;
        }

        #endregion


        #region Private Methods 




        private List<string> GetAccountProjectFiles() {
            List<string> fileNames = new List<string>();
            // If the folder does not exist, the result is an empty list and the tree stays empty.
            var dir = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件");

            if(System.IO.Directory.Exists(dir)){
                // The pattern is "*" followed by the configured extension, so for an extension
                // ".abc" it becomes "*.abc". Subfolders are not searched.
                var files = System.IO.Directory.GetFiles(dir, $"*{Configs.ProjectFileExtensions}", System.IO.SearchOption.TopDirectoryOnly);
                foreach (var file in files)
                {
                    fileNames.Add(file);
                }
            }
            return fileNames;
        }

        /// <summary>
        /// The node shows only the file name, for example "A.abc" for "D:\data\工程文件\A.abc", while
        /// Tag keeps the full path that GetSelectedProjectFileNames returns.
        /// </summary>
        private TreeNode MappingProjectFile(string fileName) {
            var treeNode = new TreeNode();
            treeNode.Text = System.IO.Path.GetFileName(fileName);
            treeNode.Tag = fileName;
            // "ny" must match a key registered on TreeViewNodeImageList in InitializeComponent.
            treeNode.ImageKey = "ny";
            treeNode.SelectedImageKey = "ny";
            return treeNode;
        }

        private void LoadProjects()
        {
            // Clearing first keeps repeated Shown events from adding the same files twice.
            this.ProjectTreeView.Nodes.Clear();

                var filenames = GetAccountProjectFiles();
                foreach (var item in filenames)
                {
                    var treeNode = MappingProjectFile(item).AddTo(ProjectTreeView);
                }
        }
        #endregion

        #region Events Processing
        private void GcYunSelectProjectForm_Shown(object sender, EventArgs e)
        {
            LoadProjects();
        }

        #endregion

        private void OkButton_Click(object sender, EventArgs e)
        {
            var files= GetSelectedProjectFileNames();
            // With no checked node, a message is shown and DialogResult is left unchanged, so the
            // dialog stays open.
            if(files.Count== 0) {
                MessageBox.Show(this, $"您还未选择工程");
                return;
            }
            // Setting DialogResult on a modally shown form closes it, and the caller sees OK.
            DialogResult = DialogResult.OK;
        }

        protected override bool HandleEnterKey { get { return false; } }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            foreach (TreeNode item in ProjectTreeView.Nodes)
            {
                item.Checked = true;
            }
        }

        private void SelectInvertButton_Click(object sender, EventArgs e)
        {
            foreach (TreeNode item in ProjectTreeView.Nodes)
            {
                // Each node is flipped on its own, so checked nodes become unchecked and unchecked
                // nodes become checked.
                item.Checked = !item.Checked;
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView ProjectTreeView;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button SelectAllButton;
        private System.Windows.Forms.Button SelectInvertButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GcYunSelectProjectForm));
            this.ProjectTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.OkButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.SelectInvertButton = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProjectTreeView
            // 
            this.ProjectTreeView.CheckBoxes = true;
            this.ProjectTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeView.ImageIndex = 0;
            this.ProjectTreeView.ImageList = this.TreeViewNodeImageList;
            this.ProjectTreeView.Location = new System.Drawing.Point(0, 0);
            this.ProjectTreeView.Name = "ProjectTreeView";
            this.ProjectTreeView.SelectedImageIndex = 0;
            this.ProjectTreeView.Size = new System.Drawing.Size(410, 291);
            this.ProjectTreeView.TabIndex = 54;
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
            // panel2
            // 
            this.panel2.Controls.Add(this.ProjectTreeView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(5, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(410, 291);
            this.panel2.TabIndex = 56;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SelectInvertButton);
            this.panel1.Controls.Add(this.SelectAllButton);
            this.panel1.Controls.Add(this.OkButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 296);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(410, 30);
            this.panel1.TabIndex = 55;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OkButton.ForeColor = System.Drawing.Color.White;
            this.OkButton.Location = new System.Drawing.Point(329, 2);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(80, 26);
            this.OkButton.TabIndex = 53;
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(4, 2);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(46, 23);
            this.SelectAllButton.TabIndex = 54;
            this.SelectAllButton.Text = "全选";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // SelectInvertButton
            // 
            this.SelectInvertButton.Location = new System.Drawing.Point(51, 2);
            this.SelectInvertButton.Name = "SelectInvertButton";
            this.SelectInvertButton.Size = new System.Drawing.Size(46, 23);
            this.SelectInvertButton.TabIndex = 55;
            this.SelectInvertButton.Text = "反选";
            this.SelectInvertButton.UseVisualStyleBackColor = true;
            this.SelectInvertButton.Click += new System.EventHandler(this.SelectInvertButton_Click);
            // 
            // GcYunSelectProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 331);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GcYunSelectProjectForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.Text = "选择工程文件";
            this.Shown += new System.EventHandler(this.GcYunSelectProjectForm_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
