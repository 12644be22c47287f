/*
 * A picker for a province and profession pair. The constructor fetches the province ids the
 * session may see. On Shown, the combo boxes are filled from the static name tables, with
 * provinces filtered by that list, and the given defaults are preselected. The button checks that
 * both boxes have a choice, stores their ids in SelectedProvinceId and SelectedProfessionId, and
 * sets DialogResult to OK, so callers read the properties after an OK result.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Utils;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Delegates;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.Contract.Configs;

namespace FENSATRA.App.v2.Forms.Common
{
    public partial class SwitchForm : Form
    {
        private int? _defaultProvinceId;
        private int? _defaultProfessionId;
        /// <summary>
        /// Province ids the user may see; an empty list means no restriction, and LoadProvince then
        /// lists every province.
        /// </summary>
        private List<int> _vipProvinceIdList;

        public int SelectedProvinceId { get; private set; }
        public int SelectedProfessionId { get; private set; }

        public SwitchForm(ICommandSender commandSender, string title, int? defaultProvinceId, int? defaultProfessionId)
        {
            InitializeComponent();

            _defaultProvinceId = defaultProvinceId;
            _defaultProfessionId = defaultProfessionId;

            this.Text = title;

            // A null result becomes an empty list, so the form falls back to showing all
            // provinces.
            _vipProvinceIdList = commandSender.SendAndGetResult(new WELMEREL.AppContract.Commands.UserSession.GetCanSeeProvincesCommand(), m => m.ReturnProvinceIdList) ?? new List<int>();
        }

        private void LoadProvince()
        {
            this.ProvinceComboBox.Items.Clear();

            foreach (var item in Provinces.ProvinceNames)
            {
                if (_vipProvinceIdList.Count == 0 || _vipProvinceIdList.Contains(item.Key))
                {
                    this.ProvinceComboBox.Items.Add(new ComboBoxItem<int>(item.Key, item.Value));
                }
            }
        }

        private void LoadProfession()
        {
            this.ProfessionComboBox.Items.Clear();

            foreach (var item in Professions.ProfessionNames)
            {
                this.ProfessionComboBox.Items.Add(new ComboBoxItem<int>(item.Key, item.Value));
            }
        }

        private void SwitchForm_Shown(object sender, EventArgs e)
        {
            LoadProvince();
            LoadProfession();

            // Tag is an int and the default is an int?, so a null default matches nothing and
            // falls through to the first listed province; a default id removed by the visibility
            // filter does the same.
            var theProvince = this.ProvinceComboBox.Items.FindObject(m => ((ComboBoxItem<int>)m).Tag == _defaultProvinceId);
            if (theProvince != null)
            {
                this.ProvinceComboBox.SelectedItem = theProvince;
            }
            else
            {
                // 如果默认省份为空，那么设置为第一个省份
                if (this.ProvinceComboBox.Items.Count > 0)
                {
                    this.ProvinceComboBox.SelectedItem = this.ProvinceComboBox.Items[0];
                }
            }

            // Profession has no fallback: with a null or unknown default nothing is selected, and
            // Submit then asks the user to choose.
            var theProfession = this.ProfessionComboBox.Items.FindObject(m => ((ComboBoxItem<int>)m).Tag == _defaultProfessionId);
            if (theProfession != null)
            {
                this.ProfessionComboBox.SelectedItem = theProfession;
            }
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            if (this.ProvinceComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "请选择省份！");
                return;
            }
            if (this.ProfessionComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "请选择专业！");
                return;
            }

            SelectedProvinceId = ((ComboBoxItem<int>)this.ProvinceComboBox.SelectedItem).Tag;
            SelectedProfessionId = ((ComboBoxItem<int>)this.ProfessionComboBox.SelectedItem).Tag;
            // The selected ids are assigned only on this path, so they keep their default of 0
            // unless the result is OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
