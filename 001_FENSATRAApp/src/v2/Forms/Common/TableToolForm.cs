/*
 * Lists saved examples for one table URI, previews the one selected, and passes its bytes to the
 * caller on request. SetData stores the URI and the load callback, then fills the list through the
 * command bus. When the list is not empty, a placeholder row that opens online browsing comes
 * first, and the examples follow it. Selection changes drive the preview, the button states and
 * full-screen mode. While the form is shown it is registered for DownloadLiEvent, and an event for
 * the same URI reloads the list and selects the newest entry.
 */
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.WinForm.Forms;
using FENSATRA.App.Events;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi.Table;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Entities.TemplateUserLies;
using System;
using System.Windows.Forms;
using ShowTableInfoCommand = WELMEREL.AppContract.Commands.TemplateManager.ShowTableInfoCommand;

namespace FENSATRA.App.v2.Forms.Common
{
    public partial class TableToolForm : Form, IEventHandler<DownloadLiEvent>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// Called with ?.Invoke, so either may be null. The open action runs when the form is shown
        /// and the close action runs last in FormClosing.
        /// </summary>
        private XAction _openAction;
        private XAction _closeAction;

        private string _name;
        private string _uri;
        private string _infoId;

        /// <summary>
        /// Receives the Content bytes of the chosen example. When it is null, SetData skips
        /// LoadLies and LoadLiContent does nothing.
        /// </summary>
        private Action<byte[]> _loadLiAction;
        private XFunc<byte[]> _getCellContenFunc;

        public TableToolForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            XAction openAction, XAction closeAction)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<ProjectForm>();

            _openAction = openAction;
            _closeAction = closeAction;

            InitializeComponent();
        }

        /// <summary>
        /// Always clears the list and closes any open preview first. With an empty URI every button
        /// stays disabled and nothing is queried. Otherwise only the specification button is
        /// enabled, and the load and close buttons wait for a LiData selection in
        /// LiListBox_SelectedIndexChanged.
        /// </summary>
        public void SetData(string name, string uri, string infoId, Action<byte[]> loadLiAction,
            bool uploadEnabled, XFunc<byte[]> getCellContentFunc)
        {
            _name = name;
            _uri = uri;
            _infoId = infoId;
            _loadLiAction = loadLiAction;
            _getCellContenFunc = getCellContentFunc;

            LiListBox.Items.Clear();
            _commandSender.Send(new CloseCell2Command());

            if (string.IsNullOrEmpty(uri))
            {
                LoadLiButton.Enabled = false;
                OpenSpecificationButton.Enabled = false;
                CloseLiButton.Enabled = false;
            }
            else
            {
                OpenSpecificationButton.Enabled = true;

                LoadLiButton.Enabled = false;
                CloseLiButton.Enabled = false;

                if (loadLiAction != null)
                {
                    LoadLies();
                }
            }
        }

        /// <summary>
        /// The ListBox shows ToString, so Name is the visible text and Content is the bytes used
        /// for the preview and the load.
        /// </summary>
        private class LiData
        {
            public string Name { get; set; }
            public byte[] Content { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// A placeholder row with no data. Selecting it starts online browsing instead of a
        /// preview.
        /// </summary>
        private class LiGcYunData
        {
            public override string ToString()
            {
                return "<在线示例下载>...";
            }
        }

        /// <summary>
        /// Acts only on LiData selections, so a double-click on the placeholder or on empty space
        /// loads nothing.
        /// </summary>
        private void LoadLiContent()
        {
            if (_loadLiAction != null && LiListBox.SelectedItem != null && LiListBox.SelectedItem is LiData)
            {
                var liData = (LiData)LiListBox.SelectedItem;
                _loadLiAction?.Invoke(liData.Content);

                _commandSender.Send(new ShowNotifyCommand("例子载入成功！"));
            }
        }

        /// <summary>
        /// Sends one query for the list, then one content request per example. With two examples
        /// that makes three commands, and the list ends as [placeholder, first, second]. A null or
        /// empty result leaves the box empty with no placeholder. Each list change goes through
        /// Invoke because the method is also reached from the event handler.
        /// </summary>
        private void LoadLies()
        {
            var list = _commandSender.SendAndGetResult(new QueryLiesByMbUriCommand() { MbUri = _uri }, m => m.ReturnList);

            this.Invoke(() =>
            {
                LiListBox.Items.Clear();
            });

            if (list?.Count > 0)
            {
                this.Invoke(() =>
                {
                    LiListBox.Items.Add(new LiGcYunData());
                });

                foreach (LiV2 li in list)
                {
                    var liCellContent = _commandSender.SendAndGetResult(new GetLiCellContentCommand() { Id = li.Id }, m => m.ReturnContent);
                    this.Invoke(() =>
                    {
                        LiListBox.Items.Add(new LiData { Name = li.Name, Content = liCellContent });
                    });
                }
            }
        }

        /// <summary>
        /// Registering here and unregistering in FormClosing limits event delivery to the time the
        /// form is open.
        /// </summary>
        private void TableToolForm_Shown(object sender, EventArgs e)
        {
            _commandSender.Send(new RegisterEventHandlerCommand() { EventHandler = this });
            _openAction?.Invoke();
        }

        private void TableToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _commandSender.Send(new UnregisterEventHandlerCommand() { EventHandler = this });

            // A preview can only have been opened by selecting an item, so there is nothing to
            // close when the list is empty.
            if (LiListBox.Items.Count > 0)
            {
                _commandSender.Send(new CloseCell2Command());
            }
            _commandSender.Send(new SetFullScreenStatusCommand() { Status = false });
            _closeAction?.Invoke();
        }

        private void LiListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LiListBox.SelectedItem is LiData)
            {
                LiData liData = (LiData)LiListBox.SelectedItem;

                var content = liData.Content;
                _commandSender.Send(new ShowCell2Command { Content = liData.Content });

                LoadLiButton.Enabled = true;
                CloseLiButton.Enabled = true;
                _commandSender.Send(new SetFullScreenStatusCommand() { Status = true });
            }
            else
            {
                LoadLiButton.Enabled = false;
                CloseLiButton.Enabled = false;
                _commandSender.Send(new CloseCell2Command());

                _commandSender.Send(new SetFullScreenStatusCommand() { Status = false });

                // Asks the server where to browse for this URI and executes the command it
                // returns.
                if (LiListBox.SelectedItem is LiGcYunData)
                {
                    var info = _commandSender.SendAndGetResult(
                        new BrowseOnlieTablesCommand { InfoUri = _uri },
                        m => m.ReturnResult);

                    _commandSender.Send(new ExecuteServerCommandInfoCommand
                    {
                        CommandCode = info.CommandCode,
                        CommandParameter = info.CommandParameter
                    });
                }
            }
        }

        private void LiListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            LoadLiContent();
        }

        private void LoadLiButton_Click(object sender, EventArgs e)
        {
            LoadLiContent();
        }

        private void OpenSpecificationButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_uri))
            {
                _commandSender.Send(new ShowTableInfoCommand { InfoUri = _uri });
            }
        }

        /// <summary>
        /// Clearing the selection raises SelectedIndexChanged with no item. That branch closes the
        /// preview and disables the buttons, and because the item is not the placeholder, no
        /// browsing starts.
        /// </summary>
        private void CloseLiButton_Click(object sender, EventArgs e)
        {
            LiListBox.ClearSelected();
        }

        void IEventHandler<DownloadLiEvent>.Handle(DownloadLiEvent @event)
        {
            if (@event.TableUri == _uri)
            {
                LoadLies();
                this.Invoke(() =>
                {
                    // Index 0 is the placeholder, so more than one item means at least one real
                    // example. With 3 items it selects index 2, the last one added. Setting
                    // SelectedIndex raises SelectedIndexChanged, which previews that example.
                    if (LiListBox.Items.Count > 1)
                    {
                        LiListBox.SelectedIndex = LiListBox.Items.Count - 1;
                    }
                });
            }
        }
    }
}
