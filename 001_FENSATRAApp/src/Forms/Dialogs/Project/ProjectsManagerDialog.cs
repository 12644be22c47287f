/*
 * Lists the current user's project files in a grid and lets the user pick one to open, delete one,
 * open the project or backup folders, or copy files in from a USB drive. LoadLocalProjectes
 * rebuilds the grid from disk when the dialog is first shown and again after each delete. Any open
 * action stores a path in _openProjectPath and sets DialogResult to OK, which closes the modal
 * dialog. The caller then reads OpenProjectPath and HasChange.
 */
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using FENSATRA.Api.Models;
using FENSATRA.Api.Models.Models;
using FENSATRA.App.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NY.Common.Utils;
using System.ComponentModel;

namespace FENSATRA.App.Forms.Dialogs.Project
{
    public partial class ProjectsManagerDialog : DialogBase
    {
        /// <summary>
        /// Stays null unless an open action ran, so OpenProjectPath is null after a cancel.
        /// </summary>
        private string _openProjectPath;
        /// <summary>
        /// Set only by a delete and never reset, so it stays true even if later actions open
        /// nothing.
        /// </summary>
        private bool _hasChanged = false;

        public ProjectsManagerDialog()
        {
            InitializeComponent();
            // Making the selection colours equal to the normal colours hides the row highlight, so
            // the hover colouring from the handlers below is the only visual cue.
            LocalDataGridView.DefaultCellStyle.SelectionBackColor = LocalDataGridView.DefaultCellStyle.BackColor;
            LocalDataGridView.DefaultCellStyle.SelectionForeColor = LocalDataGridView.DefaultCellStyle.ForeColor;
            LocalDataGridView.CellMouseEnter += ControlEventHanlders.DataGridView_CellMouseEnterAddBackgroundColor;
            LocalDataGridView.CellMouseLeave += ControlEventHanlders.DataGridView_CellMouseLeaveRemoveBackgroundColor;
        }


        private void LoadLocalProjectes()
        {
            // Clearing the binding first means a fresh list is always bound, even after a delete
            // removed one row.
            LocalDataGridView.DataSource = null;
            List<LocalBindModel> models = new List<LocalBindModel>();
            List<FileInfo> projfiles = AppContext.GetCurrentUserProjectFileInfos();

            foreach (FileInfo file in projfiles)
            {
                models.Add(new LocalBindModel()
                {
                    FilePath = file.FullName,
                    Name = file.Name,
                    UpdateTime = file.LastWriteTime
                });
            }

            // With columns not generated, only the designer columns show; they bind by property
            // name, so FilePath stays hidden but still reachable through DataBoundItem.
            LocalDataGridView.AutoGenerateColumns = false;

            LocalDataGridView.DataSource = models;
        }

        private void ProjectsManagerDialog_Shown(object sender, EventArgs e)
        {
            LoadLocalProjectes();
        }



        private void LocalDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means a click on the column header, which has no bound model.
            if (e.RowIndex < 0) return;
            var dgv = (DataGridView)sender;
            DataGridViewRow dgvRow = dgv.Rows[e.RowIndex];
            var model = (LocalBindModel)dgvRow.DataBoundItem;

            if (e.ColumnIndex == dgv.Columns.IndexOf(LocalDataGridViewDelete))
            {
                if (MessageBox.Show("确定要删除该工程吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The file is deleted before the grid is rebuilt, so the reloaded list no
                    // longer contains it.
                    File.Delete(model.FilePath);
                    LoadLocalProjectes();
                    _hasChanged = true;
                }
            }
            else if (e.ColumnIndex == dgv.Columns.IndexOf(LocalDataGridViewOpen))
            {
                _openProjectPath = model.FilePath;
                // Setting DialogResult on a modal dialog closes it; the caller then takes
                // OpenProjectPath.
                DialogResult = DialogResult.OK;
            }
        }

        private void LocalDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var dgv = (DataGridView)sender;
            DataGridViewRow dgvRow = dgv.Rows[e.RowIndex];
            var model = (LocalBindModel)dgvRow.DataBoundItem;

            // Double-clicking any cell except the delete link opens the project, including the
            // name and time cells.
            if (e.ColumnIndex != dgv.Columns.IndexOf(LocalDataGridViewDelete))
            {
                _openProjectPath = model.FilePath;
                DialogResult = DialogResult.OK;
            }
        }


        private void OpenOtherProjectButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.Filter = Configs.ProjectFileFilter;
                openFileDialog1.Multiselect = false;

                // Only a confirmed file choice closes the dialog; a cancel leaves it open and the
                // path unchanged.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _openProjectPath = openFileDialog1.FileName;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void OpenProjectesFolderButton_Click(object sender, EventArgs e)
        {
            Process.Start(AppContext.FolderOfCurrentUserProjects);
        }

        private void OpenProjecteBackFolderButton_Click(object sender, EventArgs e)
        {
            Process.Start(AppContext.FolderOfCurrentUserProjectBack);
        }

        private void ImportProjectesFromUDiskButton_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes does nothing.
            if (MessageBox.Show("是否从那云U盘导入?\r\n(注意!将会覆盖同名的文件)", "温馨提示", MessageBoxButtons.YesNo).ToString() == "Yes")
            {
                WorkWaitingForm.ShowWaitingAndDoWork(new DoWorkEventHandler((s1, e1) =>
                {
                    string[] drivers = UDiskUtiles.GetUDiskPath();
                    // A null drive list means no drive was found, and more than one drive is
                    // refused; only a single drive leads to a copy.
                    if (drivers != null)
                    {
                        if (drivers.Length == 1)
                        {
                            // The source is the drive root plus a fixed folder and the user name;
                            // existing files with the same names in the user folder are
                            // overwritten.
                            IOUtils.CopyDirectory(drivers[0] + "cytalia\\用户\\" + AppContext.CurrentLoginUser.GetUserName() + "\\", AppContext.FolderOfCurrentUser);
                            MessageBox.Show(this,"备份完成");

                        }
                        else
                            MessageBox.Show(this, "请不要插入多个那云U盘");

                    }
                    else
                        MessageBox.Show(this, "未找到那云U盘");

                }), new RunWorkerCompletedEventHandler((s1, e1) =>
                {

                }), null, false, AppComponent.DefaultLog);
            }

        }


        protected override bool HandleEnterKey
        {
            get { return false; }
        }

        /// <summary>
        /// Lets the caller know the project list changed, even if the dialog was cancelled.
        /// </summary>
        public bool HasChange { get => _hasChanged; }
        public string OpenProjectPath { get => _openProjectPath; }

        /// <summary>
        /// Property names Name and UpdateTime must match the columns' DataPropertyName values, or
        /// those cells stay empty.
        /// </summary>
        private class LocalBindModel
        {
            public string FilePath { get; set; }
            public string Name { get; set; }
            public DateTime UpdateTime { get; set; }
        }
    }
}
