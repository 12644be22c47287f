/*
 * The form's upgrade side keeps local template files for the current province and profession in
 * step with the server. The constructor loads the local template records into `_mbRecords`. The
 * command handlers then read that list to decide what to download, what to delete and what to
 * offer in the manager dialog. Downloads and deletions run inside `DoubleProgressTaskForm` tasks,
 * which report progress, poll for cancellation and run a completion delegate taken from the
 * command. Example packages found during an upgrade are imported on a thread-pool thread after the
 * last record is handled. The other handlers forward to methods of the same partial class, or act
 * on `InfoTreeView` through `Invoke` so the tree is only touched on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.Models;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.Events;
using FENSATRA.App.v2.Forms.Templates;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.TemplateManager.Models;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Mbs;
using WELMEREL.Contract.Entities.TemplateUserLies;
using ICommandHandler = NY.Common.Bus.ICommandHandler;
using IEventHandler = NY.Common.Bus.IEventHandler;
using SearchCommand = WELMEREL.AppContract.Commands.TemplateManager.SearchCommand;

namespace FENSATRA.App.v2.Forms
{
    public partial class MbForm : Form, ICommandHandler<LoadTemplateCommand>, ICommandHandler<ShowSwitchFormCommand>, ICommandHandler<UpgradeCommand>, ICommandHandler<ShowTemplateManagerCommand>, ICommandHandler<ShowNodeByUriCommand>, ICommandHandler<DeleteCommand>, ICommandHandler<CheckNeedUpgradeCommand>, ICommandHandler<SearchCommand>, ICommandHandler<AppendUserLiCommand>, ICommandHandler<ShowTableInfoCommand>, ICommandHandler<GetSystemTemplateDbFilePathCommand>, ICommandHandler<GetDownladedMbCommand>, ICommandHandler<ImportMbCommand>, ICommandHandler<GetCurrentProvinceCommand>, IEventHandler<LoadTemplateCompletedEvent>, IEventHandler<ClearTemplateTreeViewEvent>, IEventHandler<DesignStatusChangeEvent>, IEventHandler<CloseRelationFormEvent>, IEventHandler<ShowRelationFormEvent>, IEventHandler<DownloadLiEvent>
    {
        #region Fields

        /// <summary>
        /// Holds the disposable components created by the designer code in `InitializeComponent`.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region ctors

        #region MbForm(ICommandSender commandSender,IEventPublisher eventPublisher, ILogFactory logFactory, int currentProvinceId, int currentProfessionId)

        /// <summary>
        /// Stores the bus objects and the current province and profession ids before
        /// `InitializeComponent` runs, so later handlers and `MbForm_Shown` can read them.
        /// </summary>
        public MbForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, int currentProvinceId, int currentProfessionId)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<MbForm>();
            // Falls back to an empty list, so the `FindAll` calls in the delete and
            // template-manager handlers can run even when no local records could be read.
            _mbRecords = GetLocalMbRecords() ?? new List<MbRecordModel>();
            _currentProvinceId = currentProvinceId;
            _currentProfessionId = currentProfessionId;

            InitializeComponent();

            // Sizes the lower panel to 15% of the primary screen's working height, rounded down.
            // For example, with a working height of 1000 the lower part is 150; a container 800
            // high with a 4-pixel splitter then gets a splitter distance of 800 - 4 - 150 = 646.
            SplitContainer1.SplitterDistance = SplitContainer1.Height - SplitContainer1.SplitterWidth - Convert.ToInt32(Math.Floor(Screen.PrimaryScreen.WorkingArea.Height * 0.15));
            Tool.Paint += ControlEventHanlders.ToolStrip_Paint;

            // The refresh button is hidden, and collapse and expand are disabled until a template
            // is loaded.
            ToolOfRefresh.Visible = false;
            ToolCollapse.Enabled = false;
            ToolExpand.Enabled = false;

            InfoTreeView.Dock = DockStyle.Fill;
            ReLoadLinkLabel.Dock = DockStyle.Fill;
            // The info tree and the reload link both fill the same space, and only one is visible
            // at a time. The link is shown first, so the user has a way to start a load before any
            // tree exists.
            InfoTreeView.Visible = false;
            ReLoadLinkLabel.Visible = true;

            LiTreeView.Dock = DockStyle.Fill;
            RelationInfoTreeView.Dock = DockStyle.Fill;
            // Editing relations stays disabled until a node that supports it is selected.
            EditRelationLinkLabel.Enabled = false;
        }

        #endregion

        #endregion

        #region Methods

        #region 注释

        #region void AddLiNodeToProject(TreeNode liNode, bool showInfoAfterAdded = false)

        /// <summary>
        /// Adds the example table behind `liNode` to the current project as a new table. Each
        /// required piece (node data, Li, parent main-table node, its data and Info) is checked in
        /// turn, and the first missing one throws a `BizException`. When `EnsureAProject` reports
        /// no project, the method returns silently and nothing is added.
        /// </summary>
        private void AddLiNodeToProject(TreeNode liNode, bool showInfoAfterAdded = false)
        {
            var liTreeNodeData = liNode.Tag as LiTreeNodeData;
            if (liTreeNodeData == null)
            {
                throw new BizException("例子节点数据为空");
            }

            var liV2 = liTreeNodeData.Li;
            if (liV2 == null)
            {
                throw new BizException("例子节点Li数据为空");
            }

            //获取主表信息
            var mbNode = GetNodeByUri(liV2.MbUri);
            if (mbNode == null)
            {
                throw new BizException("所属主表找不到");
            }

            var mbTreeNodeData = mbNode.Tag as TreeNodeData;
            if (mbTreeNodeData == null)
            {
                throw new BizException("主表节点数据为空");
            }

            var info = mbTreeNodeData.Info;
            if (info == null)
            {
                throw new BizException("主表节点Info数据为空");
            }

            //检查主表类型
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("表格类型不支持该操作");
            }

            //确保当前有一个工程
            var ensureResult = EnsureAProject();
            if (!ensureResult)
            {
                return;
            }

            //检查是否超过最大表格数量限制
            _commandSender.Send(new CheckTableAmountExceedCommand());

            //添加Li表格到工程
            var pathDatas = GetInfoPathDatas(mbNode);
            if (pathDatas.XAny())
            {
                pathDatas.LastOrDefault().CellContentFunc = liTreeNodeData.GetCellContent;
            }

            // Each path element is mapped to an `AddTableCommand.PathModel`, and its info type is
            // converted to the project's info-type code. The Li naming policy and `IsLi` mark the
            // new table as coming from an example.
            var resultProjectInfoId = _commandSender.SendAndGetResult(
                new AddTableCommand
                {
                    ShowInfoWhenAdded = showInfoAfterAdded,
                    IsLi = true,
                    NamingPolicy = AddTableCommand.NamingPolicyType.Li,
                    Path = pathDatas.Mapping(i => new AddTableCommand.PathModel
                    {
                        FbfxId = i.FbfxId,
                        Name = i.Name,
                        GetCellContentFunc = i.CellContentFunc,
                        MbUri = i.MbUri,
                        InfoType = ProjectInfoTypes.GetProjectInfoType(i.InfoType)
                    })
                },
                m => m.ReturnProjectInfoId
                );
        }

        #endregion


        #region 界面事件处理相关

        /// <summary>
        /// After the splitter is dragged, focus moves to the upper panel when the container can
        /// take focus.
        /// </summary>
        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            var sc = (System.Windows.Forms.SplitContainer)sender;
            //移动了就让父窗口获取焦点。
            if (sc.CanFocus)
            {
                sc.Panel1.Focus();
            }
        }

        #region void TemplateForm_Paint_Border(object sender, PaintEventArgs e)

        /// <summary>
        /// Fills the whole client area with the form's back colour, then draws a 5-pixel green
        /// frame. Width - 1 and Height - 1 keep the right and bottom edges inside the client area.
        /// </summary>
        private void TemplateForm_Paint_Border(object sender, PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                //给边框画背景色
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            //画绿色边框
            Pen pen = new Pen(Color.Green, 5);
            e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
        }

        #endregion

        #region MbForm_Shown(object sender, EventArgs e)

        /// <summary>
        /// Runs once the form is visible. It sets the toolbar title from the province and
        /// profession names and only then starts the background task, so the title is in place
        /// before that work begins.
        /// </summary>
        private void MbForm_Shown(object sender, EventArgs e)
        {
            var provinceName = Provinces.ProvinceNames.GetValue(_currentProvinceId);
            var professionName = Professions.ProfessionNames.GetValue(_currentProfessionId);

            ToolOfTitle.Text = string.Format("{0}{1}", provinceName, professionName);

            StartBackgroundTask();
        }

        #endregion

        #region MbForm_FormClosing(object sender, FormClosingEventArgs e)

        /// <summary>
        /// In design mode, the cell currently being edited is saved through the stored action
        /// before the form closes. The null-conditional call makes this a no-op when no cell action
        /// has been set.
        /// </summary>
        private void MbForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }
        }

        #endregion

        #region 工具栏
        #region void ReLoadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        /// <summary>
        /// Passing null means no completion callback is run after the check and load.
        /// </summary>
        private void ReLoadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CheckUpdateAndLoadTemplate(null);
        }

        #endregion
        #endregion

        #region 关联表功能
        /// <summary>
        /// Opens the relation manager for whichever node is currently selected.
        /// </summary>
        private void EditRelationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenCurrentNodeRelationManagerForm();
        }

        #endregion

        #endregion

        #endregion

        #region 接口实现

        #region 接收命令

        /// <summary>
        /// Upgrade candidates are local records that apply to the current context: province null or
        /// equal to the current one, and profession null or equal to the current one. Of those, a
        /// record is kept only when no file exists locally for its recorded code and version. Each
        /// kept record is then asked for fresh update info, its main file and example package are
        /// downloaded, and the packages are imported after the loop.
        /// </summary>
        void ICommandHandler<UpgradeCommand>.Handle(UpgradeCommand command)
        {
            //检查可更新的模板，即服务器模板版本号 > 本地模板版本号并且本地没有下载过该版本的模板文件
            var hasUpdatedMbRecords = _mbRecords?.FindAll(m => m.ProvinceId == null && m.ProfessionId == null ||
                                                              m.ProvinceId == null && m.ProfessionId == _currentProfessionId ||
                                                              m.ProvinceId == _currentProvinceId && m.ProfessionId == null ||
                                                              m.ProvinceId == _currentProvinceId && m.ProfessionId == _currentProfessionId);

            // Collects only records whose expected local file is missing. A record whose file is
            // already on disk is never offered for upgrade here.
            var updatedMbRecords = new List<MbRecordModel>();
            if (hasUpdatedMbRecords != null)
            {
                foreach (var mbRecord in hasUpdatedMbRecords)
                {
                    var filePath = GetMbFilePath(mbRecord.Code, mbRecord.Version);
                    if (!File.Exists(filePath))
                    {
                        updatedMbRecords.Add(mbRecord);
                    }
                }
            }

            var provinceName = Provinces.ProvinceNames.GetValue(_currentProvinceId);
            var professionName = Professions.ProfessionNames.GetValue(_currentProfessionId);

            // With no candidates, a message says the templates are already current. `Invoke` is
            // used because the handler may be called off the UI thread.
            if (updatedMbRecords.Count == 0)
            {
                this.Invoke(() => { MessageBox.Show(this, string.Format("{0}{1}模板已是最新，不用更新了。", provinceName, professionName)); });
            }
            else
            {
                //开始更新
                DoubleProgressTaskForm.Start(
                    string.Format("更新{0}{1}模板", provinceName, professionName),
                    true,
                    delegate(XAction<int, int, string> progressReport, XFunc<bool> checkCancel, Form form)
                    {
                        #region 更新本地模板文件

                        // `finishCount` is incremented before reporting, so the first record shows
                        // as 1/N. With 3 records the outer bar is reported for 1, 2 and then 3 of
                        // 3.
                        var taskCount = updatedMbRecords.Count;
                        var finishCount = 0;
                        var packageFilePaths = new List<string>();

                        foreach (var mbRecord in updatedMbRecords)
                        {
                            finishCount++;
                            progressReport(NumberUtils.GetPercentage(finishCount, taskCount), 0, string.Format("{0}/{1} 下载模板", finishCount, taskCount));
                            if (checkCancel())
                            {
                                return;
                            }

                            //获取主表记录最新的更新信息（主要是获取下载地址）
                            var updateInfo = _commandSender.SendAndGetResult(
                                new GetMbRecordUpdateInfoCommand { MbCode = mbRecord.Code },
                                m => m.ReturnInfo
                                );
                            // When the server returns no update info for a code, that record is
                            // skipped and the loop moves on to the next one.
                            if (updateInfo == null)
                            {
                                continue;
                            }

                            var mbCode = mbRecord.Code;
                            var mbVersion = mbRecord.Version;
                            // When the server version differs, the target file name uses the new
                            // version. The local record is updated only after that file has been
                            // moved into place, so a cancelled or refused download leaves it as is.
                            if (updateInfo.Version != mbRecord.Version)
                            {
                                mbVersion = updateInfo.Version;
                            }

                            //下载主表文件
                            if (!string.IsNullOrEmpty(updateInfo.DownloadUrl))
                            {
                                // The target path uses `mbVersion`, which may already be the
                                // server's newer version by this point.
                                var url = updateInfo.DownloadUrl;
                                var localPath = GetMbFilePath(mbCode, mbVersion);
                                // Retry loop: each attempt either breaks on success, returns when
                                // the user cancels or declines a retry, or loops again after an
                                // error the user chose to retry.
                                while (true)
                                {
                                    //检查下是否用户取消
                                    if (checkCancel())
                                    {
                                        return;
                                    }

                                    try
                                    {
                                        // Each attempt downloads to a fresh GUID-named file in the
                                        // template folder, so a retry never writes over a
                                        // half-written file from a failed attempt.
                                        var dlTempFilePath = Path.Combine(ComputerUtils.GetTemplatePath(), string.Format("dl_{0}.data", Guid.NewGuid()));

                                        //记录要生成的文件或目录
                                        _commandSender.Send(new RecordTempFileOrFolderCommand()
                                        {
                                            Path = dlTempFilePath,
                                            Type = RecordTempFileOrFolderCommand.InfoType.FilePath,
                                        });

                                        //下载单个文件
                                        var status = HttpUtils.DownloadNetFile(url, dlTempFilePath, delegate(long readSize, long totalSize)
                                        {
                                            //这里是下载中的
                                            progressReport(NumberUtils.GetPercentage(finishCount, taskCount), NumberUtils.GetPercentage(readSize, totalSize), string.Format("{0}/{1} 下载模板({2}K/{3}K)", finishCount, taskCount, readSize / 1024, totalSize / 1024));
                                            if (checkCancel())
                                            {
                                                return false;
                                            }

                                            return true;
                                        }, 1048576);
                                        // A cancelled download ends the whole task, so records
                                        // after this one are not processed and no packages are
                                        // imported.
                                        if (status == HttpUtils.DownloadStatus.Canceled)
                                        {
                                            return;
                                        }

                                        //将下载的文件copy到本地模板库
                                        IOUtils.MoveFile(dlTempFilePath, localPath);
                                        if (mbVersion != mbRecord.Version)
                                        {
                                            UpdateMbVersion(mbCode, mbVersion);
                                        }
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error(ex);
                                        // The retry prompt is shown through the progress form's
                                        // `Invoke` so it appears on that form's UI thread.
                                        // Answering No abandons the whole upgrade, not just this
                                        // record.
                                        var resultDlg = form.Invoke(() => MessageBox.Show(form, string.Format("下载出错({0})，是否重试？", ex.Message), "提示", MessageBoxButtons.YesNo));
                                        if (resultDlg == DialogResult.No)
                                        {
                                            return;
                                        }

                                        continue;
                                    }
                                }
                            }

                            //下载例子文件
                            if (!string.IsNullOrEmpty(updateInfo.LiPkgDownLoadUrl))
                            {
                                // Example packages are downloaded with the same retry and cancel
                                // rules as the main file, but they stay at their temporary path
                                // and are not moved.
                                var url = updateInfo.LiPkgDownLoadUrl;
                                while (true)
                                {
                                    //检查下是否用户取消
                                    if (checkCancel())
                                    {
                                        return;
                                    }

                                    try
                                    {
                                        var dlTempFilePath = Path.Combine(ComputerUtils.GetTemplatePath(), string.Format("dl_{0}.data", Guid.NewGuid()));

                                        //记录要生成的文件或目录
                                        _commandSender.Send(new RecordTempFileOrFolderCommand()
                                        {
                                            Path = dlTempFilePath,
                                            Type = RecordTempFileOrFolderCommand.InfoType.FilePath,
                                        });

                                        //下载单个文件
                                        var status = HttpUtils.DownloadNetFile(url, dlTempFilePath, delegate(long readSize, long totalSize)
                                        {
                                            progressReport(NumberUtils.GetPercentage(finishCount, taskCount), NumberUtils.GetPercentage(readSize, totalSize), string.Format("{0}/{1} 下载模板示例({2}K/{3}K)", finishCount, taskCount, readSize / 1024, totalSize / 1024));
                                            if (checkCancel())
                                            {
                                                return false;
                                            }

                                            return true;
                                        }, 1048576);
                                        if (status == HttpUtils.DownloadStatus.Canceled)
                                        {
                                            return;
                                        }

                                        // The package path is queued for import after all records
                                        // are done, rather than imported here.
                                        packageFilePaths.Add(dlTempFilePath);
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error(ex);
                                        var resultDlg = form.Invoke(() => MessageBox.Show(form, string.Format("下载出错({0})，是否重试？", ex.Message), "提示", MessageBoxButtons.YesNo));
                                        if (resultDlg == DialogResult.No)
                                        {
                                            return;
                                        }

                                        continue;
                                    }
                                }
                            }
                        }

                        //导入下载的例子文件
                        if (packageFilePaths?.Count > 0)
                        {
                            ThreadPool.QueueUserWorkItem(obj =>
                            {
                                var paths = (List<string>)obj;
                                foreach (var filePath in paths)
                                {
                                    try
                                    {
                                        _commandSender.SendAndGetResult(new ImportCommand
                                        {
                                            InputPakcageFileName = filePath,
                                            UserLi = true
                                        },
                                            m => m.ReturnResult);
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error(ex);
                                    }
                                }
                            }, packageFilePaths);
                        }

                        #endregion
                    },
                    delegate(Form form)
                    {
                        // Completion delegate for the progress form; it runs the caller's
                        // callback, if one was given.
                        command.CompletedAction?.Invoke();
                    },
                    null,
                    null,
                    _log,
                    500
                    );
            }
        }

        /// <summary>
        /// Forwards to `LoadTemplate` with the caller's completion callback.
        /// </summary>
        void ICommandHandler<LoadTemplateCommand>.Handle(LoadTemplateCommand command)
        {
            LoadTemplate(command.CompletedAction);
        }

        /// <summary>
        /// Forwards to `ShowSwitchForm` with the caller's completion callback.
        /// </summary>
        void ICommandHandler<ShowSwitchFormCommand>.Handle(ShowSwitchFormCommand command)
        {
            ShowSwitchForm(command.CompletedAction);
        }

        void ICommandHandler<ShowTemplateManagerCommand>.Handle(ShowTemplateManagerCommand command)
        {
            // The manager is given a delegate that lists the distinct province and profession
            // pairs with a local file on disk. Records with the system template code are excluded,
            // and a pair is added only if it is not already in the list.
            var templateMgForm = new Manager(_commandSender, _eventPublisher, _logFactory, delegate
            {
                var provinceNextProfessionIds = new List<XTuple<int?, int?>>();

                foreach (var mbRecord in _mbRecords.FindAll(m => m.Code != SystemTemplateCode))
                {
                    var filePath = GetMbFilePath(mbRecord.Code, mbRecord.Version);
                    if (File.Exists(filePath))
                    {
                        if (!provinceNextProfessionIds.XAny(m => m.Item1 == mbRecord.ProvinceId && m.Item2 == mbRecord.ProfessionId))
                        {
                            provinceNextProfessionIds.Add(new XTuple<int?, int?>(mbRecord.ProvinceId, mbRecord.ProfessionId));
                        }
                    }
                }

                return provinceNextProfessionIds;
            });

            // The manager opens centred on screen as a modal dialog owned by this form, so the
            // handler returns only after it closes.
            templateMgForm.StartPosition = FormStartPosition.CenterScreen;
            templateMgForm.ShowDialog(this);
        }

        void ICommandHandler<ShowNodeByUriCommand>.Handle(ShowNodeByUriCommand command)
        {
            // A URI that is not in `_uriNodes`, or that maps to a null node, is ignored and
            // nothing is selected.
            if (_uriNodes?.ContainsKey(command.InfoUri) == true)
            {
                var node = _uriNodes[command.InfoUri];
                if (node != null)
                {
                    this.Invoke(delegate
                    {
                        //先切到根节点再跳转是因为已经选中了导致的链条后面对象的打开问题。
                        if (InfoTreeView.CurrentNode == node)
                        {
                            InfoTreeView.SetCurrentNode(InfoTreeView.Nodes[0], false);
                        }
                        // The selection is set with `true` and the node is scrolled into view, all
                        // inside `Invoke` so the tree is only changed on the UI thread.
                        InfoTreeView.SetCurrentNode(node, true);
                        node.EnsureVisible();
                    });
                }
            }
        }

        void ICommandHandler<DeleteCommand>.Handle(DeleteCommand command)
        {
            // Closes the open template when the command's province equals the current one, or its
            // profession equals the current one, or both are null.
            if (_currentProvinceId == command.ProvinceId || _currentProfessionId == command.ProfessionId
                || command.ProvinceId == null && command.ProfessionId == null)
            {
                //如果删除的可能是当前打开的模板文件，那么先将当前的模板关闭
                CloseTemplate();
            }

            //目前本地下载的模板
            var mbRecords = _mbRecords.FindAll(m => m.Code != SystemTemplateCode && m.ProvinceId == command.ProvinceId && m.ProfessionId == command.ProfessionId);
            if (mbRecords?.Count > 0)
            {
                var mbFilePaths = new List<string>();
                foreach (var mbRecord in mbRecords)
                {
                    var filePath = GetMbFilePath(mbRecord.Code, mbRecord.Version);
                    if (File.Exists(filePath))
                    {
                        mbFilePaths.Add(filePath);
                    }
                }

                if (mbFilePaths.Count > 0)
                {
                    // A null province or profession is shown with the fixed national or general
                    // label in the progress title.
                    var provinceName = command.ProvinceId != null ? Provinces.ProvinceNames.GetValue(command.ProvinceId.Value) : "全国";
                    var professionName = command.ProfessionId != null ? Professions.ProfessionNames.GetValue(command.ProfessionId.Value) : "通用";

                    DoubleProgressTaskForm.Start(
                        string.Format("删除{0}{1}模板", provinceName, professionName),
                        true,
                        delegate(XAction<int, int, string> progressReport, XFunc<bool> checkCancel, Form form)
                        {
                            #region 删除本地模板文件

                            var taskCount = mbFilePaths.Count;
                            var finishCount = 0;

                            foreach (var mbFilePath in mbFilePaths)
                            {
                                finishCount++;
                                // Passing -1 for the second bar marks it as unused, because a
                                // delete has no per-file progress. Cancelling stops before the
                                // next file, so files already deleted stay deleted.
                                progressReport(NumberUtils.GetPercentage(finishCount, taskCount), -1, string.Format("{0}/{1}", finishCount, taskCount));
                                if (checkCancel())
                                {
                                    return;
                                }

                                File.Delete(mbFilePath);
                            }

                            #endregion
                        },
                        delegate(Form form)
                        {
                            // Runs the caller's finish callback when the progress form completes.
                            command.FinishAction?.Invoke();
                        },
                        null,
                        null,
                        _log,
                        400
                        );
                }
            }
        }

        /// <summary>
        /// 判定是否需要更新
        /// </summary>
        /// <param name="command"></param>
        void ICommandHandler<CheckNeedUpgradeCommand>.Handle(CheckNeedUpgradeCommand command)
        {
            // The result is written back onto the command object, where the sender reads it after
            // `Send` returns.
            command.ReturnNeedStatus = CheckHasUpdate();
        }

        #endregion
        #endregion

        #endregion
    }
}
