/*
 * Shows the user's project files in two read-only grids and routes clicks on them to project
 * actions. The upper grid lists project files in the "工程文件" subfolder of UserUnityDataFolder. The
 * lower grid lists recently opened projects from account history that live outside that folder.
 * Both grids are filled when the dialog is first shown, not in the constructor. Opening a project
 * and creating one go through callbacks passed in by the caller. Delete, import, export and the
 * cloud button send commands through the command sender, and delete and import then reload the
 * local list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.UserSession;

namespace FENSATRA.App.v2.Forms.Projects
{
    public partial class ManagerDialog : DialogBase
    {
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly NY.Common.Logging.ILogFactory _logFactory;
        private readonly XAction<Form, string> _openedAction;
        private readonly Action<Form> _createAction;
        public ManagerDialog(ICommandSender commandSender, IEventPublisher eventPublisher,
            NY.Common.Logging.ILogFactory logFactory, XAction<Form, string> openedAction, Action<Form> createAction, bool deleteEnabled)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _openedAction = openedAction;
            _createAction = createAction;

            InitializeComponent();

            // This must run after InitializeComponent, which creates the column; when
            // deleteEnabled is false the delete link is hidden and cannot be clicked.
            LocalDataGridViewDelete.Visible = deleteEnabled;
        }
        private void LoadLocalProjectes()
        {
            // Clearing DataSource first makes a repeat call after delete or import rebind to the
            // fresh list.
            this.LocalDataGridView.DataSource = null;
            List<LocalBindModel> localBindModels = new List<LocalBindModel>();
            string projectFileFolder = Path.Combine(FENSATRA.App.v2.Utils.Configs.UserUnityDataFolder, "工程文件");
            // A missing folder leaves the list empty instead of throwing.
            if (Directory.Exists(projectFileFolder))
            {
                // The pattern is an asterisk followed by ProjectFileExtensions, and only the
                // folder's top level is searched.
                var files = Directory.GetFiles(projectFileFolder, String.Format("*{0}", FENSATRA.App.v2.Utils.Configs.ProjectFileExtensions), SearchOption.TopDirectoryOnly);
                foreach (var file in files)
                {
                    localBindModels.Add(new LocalBindModel { FilePath = file, Name = Path.GetFileName(file) });
                }
            }
            // With auto-generation off, only the designer columns appear: Name is bound through
            // DataPropertyName, and FilePath stays hidden but can be read from each row's
            // DataBoundItem.
            this.LocalDataGridView.AutoGenerateColumns = false;
            this.LocalDataGridView.DataSource = localBindModels;
        }

        private void LoadOtherProjectes()
        {
            this.OtherProjectGridView.DataSource = null;
            List<LocalBindModel> localBindModels = new List<LocalBindModel>();

            var result = _commandSender.SendAndGetResult<GetCurrentAccountHistoryCommand.Data, GetCurrentAccountHistoryCommand>(new GetCurrentAccountHistoryCommand(),
                 m => m.ReturnData);
            // A plain prefix test on UserUnityDataFolder removes projects the local grid already
            // lists. If the history is null, the list is null and the block below is skipped.
            List<string> OtherProjectestsPathList = result.NearestOpenProjects?.FindAll(projectFileName=> !projectFileName.StartsWith(FENSATRA.App.v2.Utils.Configs.UserUnityDataFolder));
            if (OtherProjectestsPathList != null)
            {
                foreach (string projectPath in OtherProjectestsPathList)
                {
                    // History entries whose file no longer exists are left out.
                    if (System.IO.File.Exists(projectPath))
                    {
                        localBindModels.Add(new LocalBindModel { FilePath = projectPath, Name = Path.GetFileName(projectPath) });
                    }
                }
            }
            this.OtherProjectGridView.AutoGenerateColumns = false;
            this.OtherProjectGridView.DataSource = localBindModels;
        }

        private void ProjectsManagerDialog_Shown(object sender, EventArgs e)
        {           
            LoadLocalProjectes();
            LoadOtherProjectes();
            // With no outside projects, the lower panel is hidden and the dialog shrinks by 100
            // pixels so the empty area does not show.
            if (OtherProjectGridView.Rows.Count == 0)
            {
                OtherProjectPanel.Visible = false;
                Height -= 100;
            }
        }

        private void LocalDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row report a negative RowIndex and are ignored.
            if (e.RowIndex < 0)
                return;
            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];

            var localModel = (LocalBindModel)row.DataBoundItem;
            // Columns are matched by their position in the grid, so the delete and open checks
            // still work if the column order changes.
            if (e.ColumnIndex == dataGridView.Columns.IndexOf(LocalDataGridViewDelete))
            {
                if (MessageBox.Show("确定要删除该工程吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    // Both reloads run only in CompletedAction, after the delete command reports
                    // completion; the lower grid is not refreshed.
                    _commandSender.Send<DeleteProjectFileCommand>(new DeleteProjectFileCommand
                    {
                        FileName = localModel.FilePath,
                        CompletedAction = () =>
                        {
                            _commandSender.Send<ReloadProjectListCommand>(new ReloadProjectListCommand());
                            LoadLocalProjectes();
                        }
                    });             
                }
            }
            else if(e.ColumnIndex == dataGridView.Columns.IndexOf(LocalDataGridViewOpen))
            {
                // The open callback receives this dialog, so the caller can close or reuse it.
                _openedAction(this, localModel.FilePath);
            }
        }

        private void OtherProjectGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];
            var localModel = (LocalBindModel)row.DataBoundItem;
            if (e.ColumnIndex == dataGridView.Columns.IndexOf(OtherProjectDataGridViewOpen))
            {
                // The history grid offers only an open link, which goes through the same callback
                // as the local grid.
                _openedAction(this, localModel.FilePath);
            }
        }

        private void OpenProjectesFolderButton_Click(object sender, EventArgs e)
        {
            string projectFileFolder = IOUtils.PathCombine(FENSATRA.App.v2.Utils.Configs.UserUnityDataFolder, "工程文件");
            if (System.IO.Directory.Exists(projectFileFolder))
            {
                // The folder is passed straight to Process.Start so the shell opens it; nothing
                // happens if the folder is absent.
                System.Diagnostics.Process.Start(projectFileFolder);
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowExportDataCommand());
        }

        private void ImportButton_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowImportDataCommand
            {
                ShowDeletePkg = true
            });
            // The local list is reloaded as soon as Send returns, so imported files appear only if
            // they were written by then.
            LoadLocalProjectes();
        }

        protected override bool HandleEnterKey
        {
            get
            {
                return false;
            }
        }

        private class LocalBindModel
        {
            /// <summary>
            /// Holds the full path used for opening and deleting, while Name holds only the file
            /// name shown in the grid.
            /// </summary>
            public string FilePath { get; set; }
            public string Name { get; set; }
        }

        private void RecoverButton_Click(object sender, EventArgs e)
        {     
        }

        private void CreateButton_Click(object sender, EventArgs e)
        {
            _createAction(this);
        }

        private void GcYunButton_Click(object sender, EventArgs e)
        {
            // The dialog closes right after the command is sent, without waiting for any result.
            _commandSender.Send<OpenGcYunCommand>(new OpenGcYunCommand());
            this.Close();
        }
    }
}
