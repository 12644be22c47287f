/*
 * Runs a find/replace dialog. The search tab sends either a project or a template search command,
 * the replace tab sends a ReplaceCommand, and each match that a command reports back becomes a
 * node in InfoTreeView. Both operations check the combo box text, record it in the account
 * history, clear the old results, widen the form to show the result panel, and run the command
 * inside ProgressTaskForm, whose cancel check is handed to the command as CheckContinueFunc.
 * Result callbacks count matches in a captured counter and pass label and tree updates through
 * Invoke. Clicking a result sends a navigation command chosen by the node's Tag type.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using WELMEREL.AppContract;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.UserSession;
using WELMEREL.Contract.Entities.Projects;
using NY.Common.Extensions;
using NY.Common.WinForm.Extensions;

namespace FENSATRA.App.v2.Forms.Common
{
    public partial class SearchDialog : DialogBase
    {
        /// <summary>
        /// Sends the history, search, replace and navigation commands; every operation in the
        /// dialog goes through it.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        /// <summary>
        /// Supplies the logger handed to each ProgressTaskForm run.
        /// </summary>
        private ILogFactory _logFactory;

        /// <summary>
        /// The fields are assigned before InitializeComponent.
        /// </summary>
        public SearchDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();
            // Set after InitializeComponent so it overrides the designer's 585-wide client size,
            // leaving little beyond the 380-wide option panel (docked left) visible until a search
            // or replace widens the form.
            this.Width = 405;
        }
        /// <summary>
        /// Builds a result node that keeps the project entity in Tag, so the click handler can tell
        /// which navigation command to send. Name holds the Id, and the image key is the InfoType's
        /// string form, matched against the key names in TreeViewNodeImageList.
        /// </summary>
        private TreeNode MappingNode(Info info)
        {
            TreeNode node = new TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;
            node.ImageKey = info.InfoType.ToString();
            node.SelectedImageKey = info.InfoType.ToString();
            return node;
        }
        /// <summary>
        /// Same mapping for the template entity type; only the Tag's runtime type differs, and that
        /// decides the branch taken in InfoTreeView_TreeNodeSigleClick.
        /// </summary>
        private TreeNode MappingNode(WELMEREL.Contract.Entities.Mbs.Info info)
        {
            TreeNode node = new TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;
            node.ImageKey = info.InfoType.ToString();
            node.SelectedImageKey = info.InfoType.ToString();
            return node;
        }
        /// <summary>
        /// Fills the three combo boxes from the current account's recent search, replace and
        /// replace-to words; a list without entries leaves its box unbound.
        /// </summary>
        private void BindHistoryWords()
        {
            GetCurrentAccountHistoryCommand.Data data = _commandSender.SendAndGetResult<GetCurrentAccountHistoryCommand.Data, GetCurrentAccountHistoryCommand>(new GetCurrentAccountHistoryCommand()
                , m => m.ReturnData);
            if (data.NearestSearchWords.HasLength())
            {
                this.SearchKeyComboBox.DataSource = data.NearestSearchWords;
                // Binding a DataSource selects its first item, so the text is cleared afterwards
                // and the box opens empty while the history stays in the drop-down.
                this.SearchKeyComboBox.Text = string.Empty;
            }

            if (data.NearestReplaceWords.HasLength())
            {
                this.ReplaceKeywordsComboBox.DataSource = data.NearestReplaceWords;
                this.ReplaceKeywordsComboBox.Text = string.Empty;
            }

            if (data.NearestReplaceToWords.HasLength())
            {
                this.ReplaceToWrodsComboBox.DataSource = data.NearestReplaceToWords;
                this.ReplaceToWrodsComboBox.Text = string.Empty;
            }

        }
        /// <summary>
        /// Checks the keyword, records it in history, resets the result area and runs the chosen
        /// search under a progress form, adding one node for each match the command reports.
        /// </summary>
        private void Search()
        {
            string keywords = this.SearchKeyComboBox.Text;
            // Whitespace-only input is rejected like empty input; focus moves back to the box
            // before the BizException leaves the method, so nothing is sent.
            if (keywords.IsNullOrWhiteSpace())
            {
                this.SearchKeyComboBox.Focus();
                throw new BizException("请输入查找内容");
            }

            // The word is recorded before the search runs, so it is in the history even if the
            // search is cancelled or finds nothing.
            _commandSender.Send(new AppendCurrentAccountHistoryCommand()
            {
                NearestSearchWord = keywords
            });


            this.InfoTreeView.Nodes.Clear();
            // Widening to 600 uncovers ResultPanel, which fills the space to the right of the
            // option panel.
            this.Width = 400 + 200;
            this.ResultTitle.Text = string.Empty;

            // Captured by both callbacks and by the completion lambda, so the final message shows
            // the total count.
            int findAmount = 0;
            ProgressTaskForm.Start("查找中"
                , true
                , (progressReport, checkCancel, form) =>
                {
                    // Reports -1 before the command runs and 100 after it; no progress values in
                    // between are reported.
                    progressReport(-1, null);

                    // Inverts the progress form's cancel check. The command receives true while it
                    // may keep going and false once the user has cancelled.
                    XFunc<bool> checkContinueFunc = () =>
                    {
                        if (checkCancel())
                        {
                            return false;
                        }
                        return true;
                    };
                    // Counts and shows one project match; the tree and label are changed inside
                    // Invoke so the callback can be called from a thread other than the UI thread.
                    Action<Info> returnInfoCallback = (info) =>
                    {
                        findAmount++;
                        this.Invoke(() =>
                        {
                            ResultTitle.Text = $"查找到{findAmount}个结果";
                            MappingNode(info).AddTo(this.InfoTreeView);
                        });
                    };
                    // Same as the project callback, but for the template entity type that the
                    // template SearchCommand emits.
                    Action<WELMEREL.Contract.Entities.Mbs.Info> action = (info) =>
                    {
                        findAmount++;
                        this.Invoke(() =>
                        {
                            ResultTitle.Text = $"查找到{findAmount}个结果";
                            MappingNode(info).AddTo(this.InfoTreeView);
                        });
                    };

                    // The two scope radio buttons share panel3, so exactly one of SearchOnTitle
                    // and SearchOnCell is true; by default it is SearchOnTitle.
                    if (this.ProjectSearchRadioButton.Checked)
                    {
                        SearchCommand command = new SearchCommand()
                        {
                            CheckContinueFunc = checkContinueFunc,
                            Keywords = keywords,
                            SearchOnTitle = this.SearchScopeForNodeRadioButton.Checked,
                            SearchOnCell = this.SearchScopeForTableRadioButton.Checked,
                            ReceiveSearchedInfoCallback = returnInfoCallback,
                        };
                        _commandSender.Send(command);
                    }
                    else if (TemplateSearchRadioButton.Checked)
                    {
                        var command = new WELMEREL.AppContract.Commands.TemplateManager.SearchCommand()
                        {
                            CheckContinueFunc = checkContinueFunc,
                            Keywords = keywords,
                            SearchOnTitle = this.SearchScopeForNodeRadioButton.Checked,
                            SearchOnCell = this.SearchScopeForTableRadioButton.Checked,
                            ReceiveSearchedInfoCallback = action
                        };
                        _commandSender.Send(command);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }

                    progressReport(100, null);
                }
                , (form) =>
                {
                    // Runs after the work lambda: shows the total, then repeats it in ResultTitle.
                    MessageBox.Show(form, $"查找到{findAmount}个结果");
                    this.Invoke(() => { ResultTitle.Text = $"查找到{findAmount}个结果"; });
                }
                , null
                , null
                , _logFactory.Create<SaveFileDialog>(), 500);


        }
        /// <summary>
        /// Checks both texts, records them in history, builds a ReplaceCommand from the scope and
        /// match radio buttons and runs it under a progress form, listing each changed item.
        /// </summary>
        private void Replace()
        {
            string keywords = this.ReplaceKeywordsComboBox.Text;
            string replaceWords = this.ReplaceToWrodsComboBox.Text;

            if (keywords.IsNullOrWhiteSpace())
            {
                this.ReplaceKeywordsComboBox.Focus();
                throw new BizException("请输入替换内容");
            }
            if (replaceWords.IsNullOrWhiteSpace())
            {
                this.ReplaceToWrodsComboBox.Focus();
                throw new BizException("请输入替换为");
            }
            // The comparison ignores surrounding whitespace. For example, "abc " and "abc" count
            // as the same and are rejected.
            if (keywords.Trim() == replaceWords.Trim())
            {
                throw new BizException("替换内容和替换为不能相同");
            }

            _commandSender.Send(new AppendCurrentAccountHistoryCommand()
            {
                NearestReplaceWord = keywords,
                NearestReplaceToWord = replaceWords
            });

            this.InfoTreeView.Nodes.Clear();
            this.Width = 400 + 200;
            this.ResultTitle.Text = string.Empty;



            int findAmount = 0;
            ProgressTaskForm.Start("替换中"
                , true
                , (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, null);

                    XFunc<bool> checkContinueFunc = () =>
                    {
                        if (checkCancel())
                        {
                            return false;
                        }
                        return true;
                    };
                    // Each replaced item adds one node and bumps the counter shown as the replaced
                    // count.
                    Action<Info> action = (info) =>
                    {
                        findAmount++;
                        this.Invoke(() =>
                        {
                            ResultTitle.Text = $"替换了{findAmount}个";
                            MappingNode(info).AddTo(this.InfoTreeView);
                        });
                    };

                    ReplaceCommand command = new ReplaceCommand()
                    {
                        CheckContinueFunc = checkContinueFunc,
                        Keywords = keywords,
                        ReplaceToWords = replaceWords,
                        ExactMatch = this.ReplaceMatchFullRadioButton.Checked,
                        ReceiveReplacedInfoFunc = action,
                    };
                    // The first checked button wins. Table buttons set ReplaceOnCell and node
                    // buttons set ReplaceOnTitle, each with a Scope; Current exists only for table
                    // content, which is the default choice.
                    if (this.CurrentTableRadioButton.Checked)
                    {
                        command.ReplaceOnCell = true;
                        command.Scope = ReplaceCommand.ScopeType.Current;
                    }
                    else if (this.SiblingTableRadioButton.Checked)
                    {
                        command.ReplaceOnCell = true;
                        command.Scope = ReplaceCommand.ScopeType.Sibling;
                    }
                    else if (this.ChildTableRadioButton.Checked)
                    {
                        command.ReplaceOnCell = true;
                        command.Scope = ReplaceCommand.ScopeType.Child;
                    }
                    else if (this.AllTableRadioButton.Checked)
                    {
                        command.ReplaceOnCell = true;
                        command.Scope = ReplaceCommand.ScopeType.All;
                    }
                    else if (this.SiblingNodeRadioButton.Checked)
                    {
                        command.ReplaceOnTitle = true;
                        command.Scope = ReplaceCommand.ScopeType.Sibling;
                    }
                    else if (this.ChildNodeRadioButton.Checked)
                    {
                        command.ReplaceOnTitle = true;
                        command.Scope = ReplaceCommand.ScopeType.Child;
                    }
                    else if (this.AllNodeRadioButton.Checked)
                    {
                        command.ReplaceOnTitle = true;
                        command.Scope = ReplaceCommand.ScopeType.All;
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }

                    // Sent only after the scope chain has set the flags. If no scope button is
                    // checked, the InvalidOperationException above is thrown before anything is
                    // sent.
                    _commandSender.Send(command);

                    progressReport(100, null);
                }
                , (form) =>
                {
                    MessageBox.Show(form, $"替换了{findAmount}个");
                    this.Invoke(() => { ResultTitle.Text = $"替换了{findAmount}个"; });
                }
                , null
                , null
                , _logFactory.Create<SaveFileDialog>(), 500);
        }



        /// <summary>
        /// Loads history once the dialog is on screen and syncs the notice label with the
        /// default-checked ProjectReplaceRadioButton, since CheckedChanged does not fire for the
        /// designer's initial value.
        /// </summary>
        private void SearchDialog_Shown(object sender, EventArgs e)
        {
            this.BindHistoryWords();
            this.ProjectReplaceDescriptLabel.Visible = this.ProjectReplaceRadioButton.Checked;
        }

        /// <summary>
        /// Clears only the boxes on the tab being switched to; the boxes on the tab being left keep
        /// their text.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(this.TabControl.SelectedTab, this.SearchTabPage))
            {
                this.SearchKeyComboBox.Text = string.Empty;
            }
            else
            {
                this.ReplaceKeywordsComboBox.Text = string.Empty;
                this.ReplaceToWrodsComboBox.Text = string.Empty;
            }
        }
        private void SearchButton_Click(object sender, EventArgs e)
        {
            this.Search();
        }
        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            this.Replace();
        }

        private void ProjectReplaceRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ProjectReplaceDescriptLabel.Visible = this.ProjectReplaceRadioButton.Checked;
        }
        private void CloseSearchButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void CloseReplaceButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Enter runs the operation of whichever tab is selected; any tab other than the search tab
        /// runs Replace.
        /// </summary>
        protected override void EnterHandler()
        {
            if (ReferenceEquals(this.TabControl.SelectedTab, this.SearchTabPage))
            {
                this.Search();
            }
            else
            {
                this.Replace();
            }
        }
        protected override void EscHandler()
        {
            this.Close();
        }



        /// <summary>
        /// Any value other than Search, including Replace, selects the replace tab.
        /// </summary>
        public void TurnAction(ActionType actionType)
        {
            if (actionType == ActionType.Search)
            {
                this.TabControl.SelectedTab = this.SearchTabPage;
            }
            else
            {
                this.TabControl.SelectedTab = this.ReplaceTabPage;
            }
        }


        /// <summary>
        /// The Tag type decides the target: a project Info navigates by Id, and a template Info
        /// navigates by its InfoUri. Any other Tag throws ArgumentException.
        /// </summary>
        private void InfoTreeView_TreeNodeSigleClick(TreeNode node, EventArgs args)
        {
            if (node.Tag is Info)
            {
                this._commandSender.Send(new TurnToInfoNodeCommand() { InfoId = (node.Tag as Info).Id });
            }
            else if (node.Tag is WELMEREL.Contract.Entities.Mbs.Info)
            {
                var info = (WELMEREL.Contract.Entities.Mbs.Info)node.Tag;
                this._commandSender.Send(new WELMEREL.AppContract.Commands.TemplateManager.ShowNodeByUriCommand() { InfoUri = info.InfoUri });
            }
            else
            {
                throw new ArgumentException();
            }
        }



        /// <summary>
        /// Passed to TurnAction to choose which tab is shown.
        /// </summary>
        public enum ActionType
        {
            Search,
            Replace,
        }
    }
}
