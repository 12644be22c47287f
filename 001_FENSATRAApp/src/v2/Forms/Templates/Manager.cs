/*
 * Lists the province and profession template pairs returned by the injected delegate, lets the
 * user delete one through the link column, and forwards import, export and form-switch requests as
 * commands. Bind rebuilds the grid from that delegate on Shown, after the import command is sent,
 * and from the delete command's finish callback. Command callbacks reach the form through Invoke,
 * so Bind and Close run on the UI thread.
 */
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.Contract;
using WELMEREL.Contract.Configs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELMEREL.AppContract.Commands.MainForm;

namespace FENSATRA.App.v2.Forms.Templates
{
    public partial class Manager : DialogBase
    {
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly XFunc<List<XTuple<int?, int?>>> _getMbProvinceAndProfessions;

        public Manager(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            XFunc<List<XTuple<int?, int?>>> getMbProvinceAndProfessions)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _getMbProvinceAndProfessions = getMbProvinceAndProfessions;
            InitializeComponent();
            // Only the designer columns, matched by DataPropertyName, are shown; auto-generation
            // would also add columns for MbModel's id properties.
            MbDataGridView.AutoGenerateColumns = false;
        }

        private void Bind()
        {
            MbDataGridView.DataSource = null;
            var list = new List<MbModel>();
            // Null ids sort as 0, so a nationwide or general entry orders alongside id 0.
            var pairs = _getMbProvinceAndProfessions().OrderBy(m => m.Item1 ?? 0, true, m => m.Item2 ?? 0, true);
            foreach (var pair in pairs)
            {
                var provinceId = pair.Item1;
                var professionId = pair.Item2;
                // A null id means no specific province or profession: the pair (null, 3) shows
                // "全国" and the name looked up for profession 3.
                var provinceName = provinceId == null ? "全国" : Provinces.ProvinceNames.GetValue(provinceId.Value);
                var professionName = professionId == null ? "通用" : Professions.ProfessionNames.GetValue(professionId.Value);

                list.Add(new MbModel
                {
                    ProvinceId = provinceId,
                    ProfessionId = professionId,
                    ProvinceName = provinceName,
                    ProfessionName = professionName
                });
            }
            MbDataGridView.DataSource = list;
        }

        private void Delete(int? provinceId, int? professionId)
        {
            // Deletion completes inside the command handler; the grid refreshes only when
            // FinishAction runs.
            _commandSender.Send(new DeleteCommand
            {
                ProvinceId = provinceId,
                ProfessionId = professionId,
                FinishAction = () => { this.Invoke(() => { Bind(); }); }
            });
        }

        private void Manager_Shown(object sender, EventArgs e)
        {
            Bind();
        }

        private void MbDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header report RowIndex -1 and have no bound item.
            if (e.RowIndex < 0) return;

            var mbDataGridView = (DataGridView)sender;
            var row = mbDataGridView.Rows[e.RowIndex];
            var m = (MbModel)row.DataBoundItem;

            // Only the delete link column acts, and only after the user confirms with Yes.
            if (e.ColumnIndex == mbDataGridView.Columns.IndexOf(MbDataGridViewDelete))
            {
                var result = MessageBox.Show(this, "确定要该删除模板？", "提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Delete(m.ProvinceId, m.ProfessionId);
                }
            }
        }

        private void OpenOtherButton_Click(object sender, EventArgs e)
        {
            // The form closes only once the command reports completion.
            _commandSender.Send(new ShowSwitchFormCommand
            {
                CompletedAction = () => { this.Invoke(() => { this.Close(); }); }
            });
        }

        protected override bool HandleEnterKey => false;

        /// <summary>
        /// Row model for the grid; the ids are kept so a delete click can send the exact pair back.
        /// </summary>
        private class MbModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            public string ProvinceName { get; set; }
            public string ProfessionName { get; set; }
        }

        private void ImportButton_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowImportDataCommand());
            // Rebinds as soon as Send returns, picking up any templates the import added.
            Bind();
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowExportDataCommand());
        }
    }
}
