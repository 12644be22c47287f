/*
 * Lists deleted project items and lets the user restore them or clear them for good. When the left
 * tab switches to this page, the event handler sets a flag and triggers LoadData. LoadData fetches
 * deleted Info and SubInfo records by command and adds one flat, checkable root node per record,
 * with the record stored in the node's Tag. The toolbar's recover and delete buttons send one
 * command per checked node, dispatched on that Tag's type, and then drop the node from the tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.Contract.Entities.Projects;

using Info = WELMEREL.Contract.Entities.Projects.Info;
using SubInfo = WELMEREL.Contract.Entities.Projects.SubInfo;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 工程回收站
    /// </summary>
    public partial class ProjectTrashForm : Form, IEventHandler<LeftTabChangeEvent>
    {
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        /// <summary>
        /// Logger created for this form's type; it is handed to each progress form so their
        /// failures are logged under this form.
        /// </summary>
        private readonly ILog _log;

        public ProjectTrashForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<ProjectTrashForm>();

            InitializeComponent();

            // The toolbar stays disabled until a load has produced at least one node, because
            // every action works on the tree's nodes.
            InfoTreeView.Dock = DockStyle.Fill;
            //全选
            Tool_SelectAll.Enabled = false;
            //全不选
            Tool_UnSelectAll.Enabled = false;
            //反选
            Tool_SelectReversion.Enabled = false;
            //还原
            Tool_Recover.Enabled = false;
            //删除
            Tool_Delete.Enabled = false;
            //重试提示
            ReLoadLinkLabel.Dock = DockStyle.Fill;
            // The reload link and the empty label share the tree's area and are shown only after a
            // failed or empty load.
            ReLoadLinkLabel.Visible = false;
            //暂无数据提示
            EmptyLabel.Dock = DockStyle.Fill;
            EmptyLabel.Visible = false;
        }

        #region Event

        /// <summary>
        /// Clears a deleted record permanently, choosing the command by the node Tag's type. A Tag
        /// that is neither Info nor SubInfo throws before anything is sent.
        /// </summary>
        private void Delete(TreeNode node)
        {
            if (node.Tag is Info)
            {
                var info = (Info)node.Tag;

                _commandSender.Send(new ClearDeletedInfoCommand() { InfoId = info.Id });
            }
            else if (node.Tag is SubInfo)
            {
                var info = (SubInfo)node.Tag;

                _commandSender.Send(new ClearDeletedSubInfoCommand() { SubInfoId = info.Id });
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
            

            // The node is removed only after Send returns, so if the command throws, the node
            // stays in the tree. The removal goes through the form's Invoke because this method
            // runs inside the progress task's work callback.
            this.Invoke(() =>
            {
                InfoTreeView.Nodes.Remove(node);
            });
        }

        /// <summary>
        /// Mirrors Delete but sends the recover command for the Tag's type; an unknown Tag throws
        /// ArgumentOutOfRangeException and the node is kept.
        /// </summary>
        private void Recover(TreeNode node)
        {
            if (node.Tag is Info)
            {
                RecoverInfo(((Info)node.Tag).Id);
            }
            else if (node.Tag is SubInfo)
            {
                RecoverSubInfo(((SubInfo)node.Tag).Id);
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }

            this.Invoke(() =>
            {
                InfoTreeView.Nodes.Remove(node);
            });
        }

        private void RecoverInfo(string infoId)
        {
            _commandSender.Send(new RecoverDeletedInfoCommand() { InfoId = infoId });
        }

        private void RecoverSubInfo(string subInfoId)
        {
            _commandSender.Send(new RecoverDeletedSubInfoCommand() { SubInfoId = subInfoId });
        }

        /// <summary>
        /// Touches only root nodes, which is enough here because LoadData adds every record at the
        /// root.
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode item in InfoTreeView.Nodes)
            {
                item.Checked = check;
            }
        }

        private void SelectReversion()
        {
            foreach (TreeNode item in InfoTreeView.Nodes)
            {
                item.Checked = !item.Checked;
            }
        }

        private TreeNode MappingInfoNode(Info info)
        {
            var node = new TreeNode();
            // Shows the name, plus a suffix with the delete time when one exists; a record without
            // a delete time shows its bare name.
            node.Text = string.Format("{0}{1}", info.Name, info.DeleteDateTime.HasValue ? string.Format("(删除时间:{0})", info.DeleteDateTime.Value) : "");
            // Node Name holds the record Id, while the full record sits in Tag for the recover and
            // delete commands.
            node.Name = info.Id;
            node.Tag = info;

            // The enum member name is used as the image key, so it must match one of the keys set
            // on the tree's image list.
            var imagekey = info.InfoType.ToString();
            node.ImageKey = imagekey;
            node.SelectedImageKey = imagekey;

            return node;
        }

        private TreeNode MappingSubInfoNode(SubInfo info)
        {
            var node = new TreeNode();
            node.Text = string.Format("{0}{1}", info.Name, info.DeleteDateTime.HasValue ? string.Format("(删除时间:{0})", info.DeleteDateTime.Value) : "");
            node.Name = info.Id;
            node.Tag = info;

            var imagekey = info.SubInfoType.ToString();
            // For other files, the icon follows the file extension. For example, FilePath "a.pdf"
            // gives ".pdf", then "pdf", then key "otherFile_pdf". A null path or a path with no
            // extension gives the key "otherFile_".
            if (info.SubInfoType == SubInfoType.OtherFile)
            {
                var extension = Path.GetExtension(info.FilePath)?.TrimStart(".".ToCharArray());

                imagekey = string.Format("otherFile_{0}", extension);
            }
            
            node.ImageKey = imagekey;
            node.SelectedImageKey = imagekey;

            return node;
        }

        /// <summary>
        /// True only while the left tab shows this trash page; it is set by the event handler and
        /// lets loads happen only while the page is visible.
        /// </summary>
        private bool _formIsShow;

        private void LoadDataIfNeed()
        {
            if (_formIsShow)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Resets the view, then runs the query and node building inside a progress form; later
        /// callbacks decide what becomes visible.
        /// </summary>
        private void LoadData()
        {
            this.Invoke(() =>
            {
                Tool_SelectAll.Enabled = false;
                Tool_UnSelectAll.Enabled = false;
                Tool_SelectReversion.Enabled = false;
                Tool_Recover.Enabled = false;
                Tool_Delete.Enabled = false;

                InfoTreeView.Nodes.Clear();
                // The tree stays hidden during the load, so nodes are added off screen and shown
                // together at the end.
                InfoTreeView.Visible = false;
                EmptyLabel.Visible = false;
                ReLoadLinkLabel.Visible = false;
            });

            ProgressTaskForm.Start("加载中", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "查询数据");

                var command = new GetDeletedInfosAndSubInfosCommand();
                _commandSender.Send(command);

                // Sorts newest deletions first. A missing delete time counts as DateTime.MinValue,
                // so such records sort last.
                var infos = command.ReturnDeletedInfos?.OrderByDesc(m => m.DeleteDateTime ?? DateTime.MinValue);
                var subInfos = command.ReturnDeletedSubInfos?.OrderByDesc(m => m.DeleteDateTime ?? DateTime.MinValue);

                // Total used for progress; for example, 3 infos and 1 subinfo give 4, and the
                // second node added reports progress 2 of 4.
                var count = (infos?.Count ?? 0) + (subInfos?.Count ?? 0);

                if (count == 0)
                {
                    // With nothing to add, the tree stays empty, which the following callback
                    // turns into the empty label.
                    return;
                }

                var progress = 0;

                if (infos != null)
                {
                    foreach (var item in infos)
                    {
                        progress++;
                        progressReport(NumberUtils.GetPercentage(progress, count), "绑定数据");
                        if (checkCancel())
                        {
                            // Cancelling stops adding nodes; nodes added so far stay, and the
                            // following callback enables the toolbar if any exist.
                            return;
                        }

                        // Each node is added on its own call to the form's Invoke, so the tree
                        // fills one record at a time while the loop continues.
                        this.Invoke(() =>
                        {
                            InfoTreeView.Nodes.Add(MappingInfoNode(item));
                        });
                    }
                }

                // Subinfos are added after all infos, so the list holds infos newest first, then
                // subinfos newest first.
                if (subInfos != null)
                {
                    foreach (var item in subInfos)
                    {
                        progress++;
                        progressReport(NumberUtils.GetPercentage(progress, count), "绑定数据");
                        if (checkCancel())
                        {
                            return;
                        }

                        this.Invoke(() =>
                        {
                            InfoTreeView.Nodes.Add(MappingSubInfoNode(item));
                        });
                    }
                }

            }, (form) =>
            {
                this.Invoke(() =>
                {
                    // Decides by the nodes actually added, not by the query count, so a load
                    // cancelled partway still counts as having data.
                    if (InfoTreeView.Nodes.Count == 0)
                    {
                        EmptyLabel.Visible = true;
                    }
                    else
                    {
                        InfoTreeView.Visible = true;
                        //全选
                        Tool_SelectAll.Enabled = true;
                        //全不选
                        Tool_UnSelectAll.Enabled = true;
                        //反选
                        Tool_SelectReversion.Enabled = true;
                        //还原
                        Tool_Recover.Enabled = true;
                        //删除
                        Tool_Delete.Enabled = true;
                    }
                });
            }, (exception, form) =>
            {
                // This callback and the next only reveal the reload link, which calls LoadData
                // again; this one receives the exception.
                this.Invoke(() =>
                {
                    ReLoadLinkLabel.Visible = true;
                });
            }, (form) =>
            {
                this.Invoke(() =>
                {
                    ReLoadLinkLabel.Visible = true;
                });
            }, _log, 500);
        }
        private void ProjectTrashForm_Shown(object sender, EventArgs e)
        {
        }

        private void ReLoadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// 还原事件
        /// </summary>
        private void Tool_Recover_Click(object sender, EventArgs e)
        {
            // Collects the checked root nodes before the task starts, and the loop walks that
            // result while Recover removes nodes from the tree.
            var selectedNodes =
                CollectionUtils.FindObjects(InfoTreeView.Nodes, m => ((TreeNode)m).Checked);

            // With nothing checked, the user gets a prompt and no progress form opens.
            if (selectedNodes?.Count < 1)
            {
                MessageBox.Show(this, "请选择项");
                return;
            }

            DoubleProgressTaskForm.Start("还原", true, (progressReport, checkCancel, form) =>
            {
                var total = selectedNodes.Count;
                var process = 0;

                foreach (TreeNode item in selectedNodes)
                {
                    process++;
                    // Reports percent done and a text counter, for example "2/5" while the second
                    // of five nodes is handled.
                    progressReport(NumberUtils.GetPercentage(process, total), -1, string.Format("{0}/{1}", process, total));
                    if (checkCancel())
                    {
                        // Cancelling stops before the current node; nodes handled earlier are
                        // already recovered and gone from the tree.
                        break;
                    }

                    Recover(item);
                }
            }, (form) =>
            {
            }, null, null, _log, 500);
        }

        private void Too_Delete_Click(object sender, EventArgs e)
        {
            var selectedNodes =
                CollectionUtils.FindObjects(InfoTreeView.Nodes, m => ((TreeNode)m).Checked);

            // Same rule as recovery: with nothing checked, only a prompt is shown.
            if (selectedNodes?.Count < 1)
            {
                MessageBox.Show(this, "请选择项");
                return;
            }

            DoubleProgressTaskForm.Start("删除", true, (progressReport, checkCancel, form) =>
            {
                var total = selectedNodes.Count;
                var process = 0;

                foreach (TreeNode item in selectedNodes)
                {
                    process++;
                    progressReport(NumberUtils.GetPercentage(process, total), -1, string.Format("{0}/{1}", process, total));
                    if (checkCancel())
                    {
                        break;
                    }

                    // Delete sends a clear command for each node in turn, so a cancel part way
                    // leaves earlier nodes cleared and later ones untouched.
                    Delete(item);
                }
            }, (form) =>
            {
            }, null, null, _log, 500);
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void Tool_SelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        /// <summary>
        /// 全不选
        /// </summary>
        private void Tool_UnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        /// <summary>
        /// 反选
        /// </summary>
        private void Tool_SelectReversion_Click(object sender, EventArgs e)
        {
            SelectReversion();
        }

        #endregion

        #region IEventHandler

        void IEventHandler<LeftTabChangeEvent>.Handle(LeftTabChangeEvent @event)
        {
            // Any tab change updates the flag; switching away only clears it, and each switch back
            // to this page fetches the list again.
            _formIsShow = @event.VisiblePage == LeftTabChangeEvent.Page.ProjectTrashForm;

            LoadDataIfNeed();
        }

        #endregion
    }
}
