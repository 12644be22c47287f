using System;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Logging;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Events.CenterForms;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// CELL查看器：列出当前表格的变量（NY.Cell 的变量管理），表格或页改变时刷新
    /// </summary>
    public partial class CellVarManagerForm : Form, IEventHandler<CurrentCellPageChangeEvent>, IEventHandler<CloseCellEvent>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private NY.Cell.Forms.CellVarManagerForm _varManagerForm;

        public CellVarManagerForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;

            InitializeComponent();
        }

        private void CellVarManagerForm_Load(object sender, EventArgs e)
        {
            // 中间表格区只有一个 Cell 控件，打开的表格都在其中
            var cell = _commandSender.SendAndGetResult<AxCell, AccessCellCommand>(new AccessCellCommand(), m => m.ReturnCell);
            // The viewer is built once, at load time, around the single shared cell control; later
            // events only reload its variables.
            _varManagerForm = new NY.Cell.Forms.CellVarManagerForm(cell);
            // A form must stop being top-level before Controls.Add accepts it as a child.
            _varManagerForm.TopLevel = false;
            _varManagerForm.FormBorderStyle = FormBorderStyle.None;
            _varManagerForm.Dock = DockStyle.Fill;
            Controls.Add(_varManagerForm);
            _varManagerForm.Show();
        }

        private void ReloadVars()
        {
            // Events that arrive before Load are ignored, because the inner viewer does not exist
            // yet.
            if (_varManagerForm != null)
            {
                // The reload goes through Invoke so it runs on this form's UI thread, whichever
                // thread delivered the event.
                this.Invoke(() => _varManagerForm.LoadVars());
            }
        }

        void IEventHandler<CurrentCellPageChangeEvent>.Handle(CurrentCellPageChangeEvent @event)
        {
            ReloadVars();
        }

        void IEventHandler<CloseCellEvent>.Handle(CloseCellEvent @event)
        {
            ReloadVars();
        }
    }
}
