/*
 * Lets the user import data from a package file into the application. When the form is shown, it
 * either uses the package path passed in or asks the user to pick a file, starting in a
 * removable-drive folder if one exists. LoadData asks the command bus what the package holds and
 * fills the check boxes and the two trees. Ok reads the user's choices back from those controls
 * and sends one ImportCommand. It then reloads whatever the result reports as changed, closes the
 * form and reports the outcome to the caller's callback.
 */
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.UserTemplates;
using WELMEREL.Contract.Configs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Common
{
    public partial class ImportForm : DialogBase
    {
        /// <summary>
        /// Used twice: first to query the package contents, then to run the import and send the
        /// reload commands.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        /// <summary>
        /// Starts as the path passed to the constructor, which may be null. LoadData overwrites it
        /// only after a package has loaded, so Ok always imports from the last package that loaded
        /// successfully.
        /// </summary>
        private string _packageFileName;
        /// <summary>
        /// Called at the end of a successful import, after the form has already been closed.
        /// </summary>
        private Action<ImportCompletedResult> _importCompletedAction;

        /// <summary>
        /// What the caller's callback receives: the package that was imported and the project file
        /// names the import result reports as added.
        /// </summary>
        public class ImportCompletedResult
        {
            public string PackageFileName { get; set; }
            public List<string> AddProjectFileNames { get; set; }
        }

        public ImportForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            Action<ImportCompletedResult> importCompletedAction,
            string pkgFileName = null)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            // The log is created here and handed to both progress tasks, so the error path of
            // those tasks has a logger.
            _log = logFactory.Create<ImportForm>();
            _importCompletedAction = importCompletedAction;
            _packageFileName = pkgFileName;
            InitializeComponent();
        }


        /// <summary>
        /// Root node for a tree. It has no Tag, which is fine because Ok reads only the child nodes
        /// beneath each root.
        /// </summary>
        private TreeNode MappingFolder(string name)
        {
            TreeNode folder = new TreeNode();
            folder.Text = name;
            folder.ImageKey = "folder";
            folder.SelectedImageKey = "folder";
            return folder;
        }

        /// <summary>
        /// The project name is stored in Tag as well as Text, because Ok casts Tag back to string
        /// to build the list of projects to import.
        /// </summary>
        private TreeNode MappingProjectFile(string name)
        {
            TreeNode folder = new TreeNode();
            folder.Text = name;
            folder.Tag = name;
            folder.ImageKey = "ny";
            folder.SelectedImageKey = "ny";
            return folder;
        }

        /// <summary>
        /// Returns null when the user cancels the dialog. A null defaultFolder leaves the dialog's
        /// starting directory to the system.
        /// </summary>
        private string SelectPkgFile(string defaultFolder = null)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = Configs.PackageFileFilter;
                openDialog.Multiselect = false;
                openDialog.InitialDirectory = defaultFolder;
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    return openDialog.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// The first delegate only fetches the package's content list. The second delegate applies
        /// that list to the controls. If no list comes back, the second delegate throws, and
        /// _packageFileName is left unchanged.
        /// </summary>
        private void LoadData(string pkgFileName)
        {
            ProgressTaskForm.Start(
              "读取导入数据",
              false,
              (progressReport, checkCancel, form) =>
              {
                  var resultData = _commandSender.SendAndGetResult(new GetPackageDataListCommand
                  {
                      ZipFileName = pkgFileName,
                  }, (GetPackageDataListCommand m) => m.ReturnData);
                  return resultData;
              },
              (result, form) =>
              {
                  var resultData = (GetPackageDataListCommand.ListModel)result;
                  if (resultData == null)
                  {
                      throw new BizException("配置文件找不到");
                  }

                  // Each pair of lines enables a check box and pre-checks it only if the package
                  // holds that kind of data, so absent data can be neither chosen nor imported.
                  UserSettingDataCheckBox.Enabled = resultData.UserSetting;
                  UserSettingDataCheckBox.Checked = resultData.UserSetting;

                  UserRelationDataCheckBox.Enabled = resultData.UserRelation;
                  UserRelationDataCheckBox.Checked = resultData.UserRelation;

                  UserAxisCheckBox.Enabled = resultData.UserAxis;
                  UserAxisCheckBox.Checked = resultData.UserAxis;

                  UserPartCheckBox.Enabled = resultData.UserPart;
                  UserPartCheckBox.Checked = resultData.UserPart;

                  UserTableDataCheckBox.Enabled = resultData.UserTable;
                  UserTableDataCheckBox.Checked = resultData.UserTable;

                  UserLiDataCheckBox.Enabled = resultData.UserLi;
                  UserLiDataCheckBox.Checked = resultData.UserLi;

                  // One check box stands for both kinds of system data, and Ok sends its state as
                  // both SystemFbfx and SystemTag.
                  var systemExist = resultData.SystemFbfx || resultData.SystemTag;
                  SystemDataCheckBox.Enabled = systemExist;
                  SystemDataCheckBox.Checked = systemExist;

                  // The duplicate-name choice for user data only matters for relation, axis, part,
                  // table and example data. Software settings are not part of this condition.
                  UserDataRadioButtonPanel.Enabled = resultData.UserRelation || resultData.UserAxis || resultData.UserPart || resultData.UserTable || resultData.UserLi;

                  ProjectTreeView.Nodes.Clear();
                  // If ProjectNames is null, the lifted comparison gives false, so the project
                  // controls are disabled rather than throwing.
                  ProjectRadioButtonPanel.Enabled = resultData.ProjectNames?.Count > 0;
                  ProjectTreeView.Enabled = resultData.ProjectNames?.Count > 0;
                  if (resultData.ProjectNames?.Count > 0)
                  {
                      // All projects start checked under a single checked root, which matches the
                      // parent-to-children rule in ProjectTreeView_AfterCheck.
                      var myFolder = MappingFolder("工程文件").AddTo(ProjectTreeView);
                      myFolder.Checked = true;
                      foreach (var projectFile in resultData.ProjectNames)
                      {
                          var myFile = MappingProjectFile(projectFile).AddTo(myFolder);
                          myFile.Checked = true;
                      }
                      myFolder.Expand();
                  }

                  TemplateTreeView.Nodes.Clear();
                  if (resultData.Templates?.Count > 0)
                  {
                      var myFolder = MappingFolder("模板库").AddTo(TemplateTreeView);
                      // Templates are grouped by province and then by profession, with a null id
                      // treated as 0. Each distinct pair becomes one node, so several templates
                      // that share a pair collapse into one import choice.
                      var groupProvince = CollectionUtils.Grouping(resultData.Templates, m => m.ProvinceId ?? 0);
                      foreach (var province in groupProvince)
                      {
                          var groupProfession = CollectionUtils.GroupBy(province.Value, m => m.ProfessionId ?? 0);
                          foreach (var profession in groupProfession)
                          {
                              // The pair where both ids are missing gets no node and so can never
                              // be imported. For example, a template with no province and
                              // profession 3 still gets a node, titled as nationwide plus the name
                              // of profession 3.
                              if (province.Key == 0 && profession == 0)
                              {
                                  continue;
                              }
                              string provinceName = province.Key == 0 ? "全国" : Provinces.ProvinceNames.GetValue(province.Key);
                              string professionName = profession == 0 ? "通用" : Professions.ProfessionNames.GetValue(profession);
                              // The 0 placeholder is turned back into null, so the ids sent by Ok
                              // match the template's original nullable ids.
                              var m = new TemplateModel { ProvinceId = province.Key == 0 ? null : (int?)province.Key, ProfessionId = profession == 0 ? null : (int?)profession, Title = $"{provinceName}{professionName}" };
                              var myFile = new TreeNode
                              {
                                  Text = m.ToString(),
                                  Tag = m,
                                  ImageKey = "ny",
                                  SelectedImageKey = "ny",
                              };
                              myFolder.Nodes.Add(myFile);
                              myFile.Checked = true;
                          }
                      }
                      myFolder.Checked = true;
                      myFolder.Expand();
                  }
                  // The path is recorded only at this point, after every control reflects this
                  // package.
                  _packageFileName = pkgFileName;
              },
              null,//errorHandle:
              null,//cancleHandle:
              _log
              );
        }

        /// <summary>
        /// Runs the import from the current state of the controls. It throws a business exception
        /// before any command is sent if nothing at all is selected.
        /// </summary>
        private void Ok()
        {
            List<string> importProjectNames = new List<string>();
            // Only the child nodes of each root are collected. The root folder itself carries no
            // name.
            foreach (TreeNode proTreeNode in ProjectTreeView.Nodes)
            {
                foreach (TreeNode childTreeNode in proTreeNode.Nodes)
                {
                    if (childTreeNode.Checked)
                    {
                        importProjectNames.Add((string)childTreeNode.Tag);
                    }
                }
            }

            List<TemplateModel> importTemplates = new List<TemplateModel>();
            if (TemplateTreeView.Nodes.Count > 0)
            {
                // Only the children of the first root are read, which is the single template
                // folder that LoadData creates.
                foreach (TreeNode childTreeNode in TemplateTreeView.Nodes[0].Nodes)
                {
                    if (childTreeNode.Checked)
                    {
                        importTemplates.Add((TemplateModel)childTreeNode.Tag);
                    }
                }
            }

            var importUserRelation = UserRelationDataCheckBox.Checked;
            var importUserSetting = UserSettingDataCheckBox.Checked;
            var importUserAxis = UserAxisCheckBox.Checked;
            var importUserPart = UserPartCheckBox.Checked;
            var importUserTable = UserTableDataCheckBox.Checked;
            var importUserLi = UserLiDataCheckBox.Checked;
            var importSystemDb = SystemDataCheckBox.Checked;
            if (importProjectNames.Count == 0 && importTemplates.Count == 0 && !importUserRelation && !importUserSetting && !importUserAxis && !importUserPart && !importUserTable && !importUserLi && !importSystemDb)
            {
                throw new BizException("请先选择要导入的数据");
            }

            ProgressTaskForm.Start(
               "导入数据",
               false,
               (progressReport, checkCancel, form) =>
               {
                   // A progress value of -1 is sent before the import and 100 after it, with no
                   // steps in between.
                   progressReport.Invoke(-1, null);
                   var resultData = _commandSender.SendAndGetResult(new ImportCommand
                   {
                       ProjectNames = importProjectNames,
                       Templates = importTemplates?.Mapping(m => new ImportCommand.TemplateModel { ProvinceId = m.ProvinceId, ProfessionId = m.ProfessionId }),
                       UserSetting = importUserSetting,
                       UserRelation = importUserRelation,
                       UserTable = importUserTable,
                       UserLi = importUserLi,
                       UserAxis = importUserAxis,
                       UserPart = importUserPart,
                       SystemFbfx = importSystemDb,
                       SystemTag = importSystemDb,
                       ProjectRepeatOverride = ProjectRepeatOverrideRadioButton.Checked,
                       UserDataRepeatOverride = UserDataRepeatOverrideRadioButton.Checked,
                       InputPakcageFileName = _packageFileName,
                   }, (ImportCommand m) => m.ReturnResult);
                   progressReport.Invoke(100, null);
                   return resultData;
               },
               (result, form) =>
               {
                   var resultData = (ImportCommand.ResultModel)result;
                   // Each follow-up runs only for the kind of data the result marks as changed: a
                   // user-info event, a project list reload and a template reload.
                   if (resultData.UserInfoChanged)
                   {
                       _eventPublisher.Publish<InfosChangeEvent>(new InfosChangeEvent { DateTime = DateTime.Now });
                   }
                   if (resultData.ProjectChanged)
                   {
                       _commandSender.Send(new ReloadProjectListCommand());
                   }
                   if (resultData.TemplateChanged)
                   {
                       _commandSender.Send(new LoadTemplateCommand());
                   }
                   MessageBox.Show(form, "导入成功");
                   // The form is closed before the callback runs, so the callback should not rely
                   // on this form still being open.
                   this.Close();
                   _importCompletedAction.Invoke(new ImportCompletedResult
                   {
                       PackageFileName = _packageFileName,
                       AddProjectFileNames = resultData.AddProjectFileNames,
                   });
               },
               null,//errorHandle:
               null,//cancleHandle:
               _log
               );
        }


        #region ==============事件==============

        /// <summary>
        /// Tag payload for template nodes. ToString returns Title, which is what the node text
        /// shows.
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

        /// <summary>
        /// Checking or unchecking a parent applies the same state to all of its children. Setting a
        /// child raises this handler again, but the child has no children, so nothing more happens.
        /// Changing a child never updates its parent.
        /// </summary>
        private void ProjectTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                bool isChecked = e.Node.Checked;
                foreach (TreeNode childNode in e.Node.Nodes)
                {
                    childNode.Checked = isChecked;
                }
            }
        }

        /// <summary>
        /// Same rule as the project tree: a parent's check state is pushed down to its direct
        /// children.
        /// </summary>
        private void TemplateTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                bool isChecked = e.Node.Checked;
                foreach (TreeNode childNode in e.Node.Nodes)
                {
                    childNode.Checked = isChecked;
                }
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Ok();
        }

        /// <summary>
        /// Runs on Shown rather than in the constructor, so the file dialog and the progress form
        /// open over a form that is already visible.
        /// </summary>
        private void ImportForm_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_packageFileName))
            {
                LoadData(_packageFileName);
            }
            else
            {
                string defaultFolder = null;
                // The first removable drive is used only if it contains the named folder.
                // Otherwise the dialog opens in its default location.
                var uDiskList = UDiskUtiles.GetUDiskPath();
                if (CollectionUtils.HasLength(uDiskList))
                {
                    var tempDefaultFolder = IOUtils.PathCombine(ListExtensions.FirstOrDefault(uDiskList), "那云文件");
                    if (Directory.Exists(tempDefaultFolder))
                    {
                        defaultFolder = tempDefaultFolder;
                    }
                }

                var selectFilePath = SelectPkgFile(defaultFolder);
                if (!string.IsNullOrEmpty(selectFilePath))
                {
                    LoadData(selectFilePath);
                }
                else
                {
                    // Cancelling the file choice closes the form, because there is nothing to show
                    // without a package.
                    this.Close();
                }
            }
        }

        protected override bool HandleEnterKey
        {
            get { return false; }
        }

        #endregion Event
    }
}
