/*
 * A settings dialog that loads values from AppContext.AppSetting into its controls, lets the user
 * edit them on two tabs, and writes them back through AppContext.SaveAppSetting. When the dialog
 * is shown, it fills the province list from Configs.ProvinceNames and copies each stored setting
 * into its control. Each of the four action buttons (general settings, province, change folder,
 * restore folder) updates only its own part of the settings, saves, and closes the dialog with OK.
 * The cancel button closes it with Cancel and saves nothing. Both folder actions first close any
 * open project after the user agrees, may copy the old folder's files, and then reload the manager
 * form's project list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NY.Common.Exceptions;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.Models;
using FENSATRA.App.Utils;

namespace FENSATRA.App.Forms.Dialogs.Shared
{
    public class SoftwareSettingDialog : DialogBase
    {
        #region UI

        private TabControl Tab;
        private TabPage TabPage1;
        private TabPage TabPage2;
        private GroupBox ＧroupBox1;
        private GroupBox GroupBox2;
        private CheckBox AutoFillNumberCheckBox;
        private CheckBox AutoFillDateCheckBox;
        private CheckBox CenterPrintCheckBox;
        private CheckBox ExitNotPromptCheckBox;
        private CheckBox ShowQuickNavCheckBox;
        private CheckBox AutoFillRandomCheckBox;
        private CheckBox SigleColorPrintCheckBox;
        private ComboBox ProvinceComboBox;
        private Button SaveCommonSettingButton;
        private Button ChangeProvinceButton;
        private CheckBox ClearBackFileCheckBox;
        private GroupBox groupBox3;
        private GroupBox GroupBox4;
        private TextBox UserFilePathTextBox;
        private Button ReSetUserFilePathButton;
        private Button RecoveryUserFilePathButton;
        private GroupBox GroupBox1;
        private NumericUpDown BackFileKeepDaysNumUpDown;
        private Button ReturnButton;
        /// <summary>
        /// Returns false for every instance of this dialog, turning off the Enter-key behaviour
        /// that DialogBase ties to this property.
        /// </summary>
        protected override bool HandleEnterKey
        {
            get { return false; }
        }
        /// <summary>
        /// Adds one item per Configs.ProvinceNames entry, with the key as Tag and the name plus a
        /// suffix as text. When the map is null the list stays empty, so the Shown handler finds no
        /// province to select.
        /// </summary>
        private void BindArea()
        {
            //绑定省份
            if (Configs.ProvinceNames != null)
            {
                foreach (var item in Configs.ProvinceNames)
                {
                    ProvinceComboBox.Items.Add(new ComboBoxItem<int>(item.Key, item.Value + "版"));
                }
            }
        }
        #endregion

        #region 初始化 + 析构

        private System.ComponentModel.IContainer components = null;
        public SoftwareSettingDialog()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the limits the handlers rely on. The days box accepts 0 to
        /// 999. The path box is read-only, so the path changes only through the two folder buttons.
        /// The province list is DropDownList, so only bound items can be chosen. ReturnButton
        /// closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tab = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.BackFileKeepDaysNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.ClearBackFileCheckBox = new System.Windows.Forms.CheckBox();
            this.ExitNotPromptCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowQuickNavCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.CenterPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.SigleColorPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.ＧroupBox1 = new System.Windows.Forms.GroupBox();
            this.AutoFillNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoFillDateCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoFillRandomCheckBox = new System.Windows.Forms.CheckBox();
            this.ReturnButton = new System.Windows.Forms.Button();
            this.SaveCommonSettingButton = new System.Windows.Forms.Button();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ProvinceComboBox = new System.Windows.Forms.ComboBox();
            this.ChangeProvinceButton = new System.Windows.Forms.Button();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.UserFilePathTextBox = new System.Windows.Forms.TextBox();
            this.ReSetUserFilePathButton = new System.Windows.Forms.Button();
            this.RecoveryUserFilePathButton = new System.Windows.Forms.Button();
            this.Tab.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackFileKeepDaysNumUpDown)).BeginInit();
            this.GroupBox2.SuspendLayout();
            this.ＧroupBox1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.TabPage1);
            this.Tab.Controls.Add(this.TabPage2);
            this.Tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.SelectedIndex = 0;
            this.Tab.Size = new System.Drawing.Size(382, 407);
            this.Tab.TabIndex = 0;
            this.Tab.SelectedIndexChanged += new System.EventHandler(this.Tab_SelectedIndexChanged);
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.GroupBox1);
            this.TabPage1.Controls.Add(this.GroupBox2);
            this.TabPage1.Controls.Add(this.ＧroupBox1);
            this.TabPage1.Controls.Add(this.ReturnButton);
            this.TabPage1.Controls.Add(this.SaveCommonSettingButton);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(374, 381);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "常规设置";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.BackFileKeepDaysNumUpDown);
            this.GroupBox1.Controls.Add(this.ClearBackFileCheckBox);
            this.GroupBox1.Controls.Add(this.ExitNotPromptCheckBox);
            this.GroupBox1.Controls.Add(this.ShowQuickNavCheckBox);
            this.GroupBox1.Location = new System.Drawing.Point(18, 229);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(340, 100);
            this.GroupBox1.TabIndex = 23;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "其他";
            // 
            // BackFileKeepDaysNumUpDown
            // 
            this.BackFileKeepDaysNumUpDown.Location = new System.Drawing.Point(135, 26);
            this.BackFileKeepDaysNumUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.BackFileKeepDaysNumUpDown.Name = "BackFileKeepDaysNumUpDown";
            this.BackFileKeepDaysNumUpDown.Size = new System.Drawing.Size(38, 21);
            this.BackFileKeepDaysNumUpDown.TabIndex = 19;
            // 
            // ClearBackFileCheckBox
            // 
            this.ClearBackFileCheckBox.AutoSize = true;
            this.ClearBackFileCheckBox.Location = new System.Drawing.Point(16, 29);
            this.ClearBackFileCheckBox.Name = "ClearBackFileCheckBox";
            this.ClearBackFileCheckBox.Size = new System.Drawing.Size(318, 16);
            this.ClearBackFileCheckBox.TabIndex = 14;
            this.ClearBackFileCheckBox.Text = "本地备份文件超过        天后自动删除(0默认不删除)";
            this.ClearBackFileCheckBox.UseVisualStyleBackColor = true;
            // 
            // ExitNotPromptCheckBox
            // 
            this.ExitNotPromptCheckBox.AutoSize = true;
            this.ExitNotPromptCheckBox.Location = new System.Drawing.Point(16, 51);
            this.ExitNotPromptCheckBox.Name = "ExitNotPromptCheckBox";
            this.ExitNotPromptCheckBox.Size = new System.Drawing.Size(168, 16);
            this.ExitNotPromptCheckBox.TabIndex = 9;
            this.ExitNotPromptCheckBox.Text = "关闭软件时，直接退出软件";
            this.ExitNotPromptCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowQuickNavCheckBox
            // 
            this.ShowQuickNavCheckBox.AutoSize = true;
            this.ShowQuickNavCheckBox.Location = new System.Drawing.Point(16, 73);
            this.ShowQuickNavCheckBox.Name = "ShowQuickNavCheckBox";
            this.ShowQuickNavCheckBox.Size = new System.Drawing.Size(120, 16);
            this.ShowQuickNavCheckBox.TabIndex = 18;
            this.ShowQuickNavCheckBox.Text = "是否显示快速导航";
            this.ShowQuickNavCheckBox.UseVisualStyleBackColor = true;
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.CenterPrintCheckBox);
            this.GroupBox2.Controls.Add(this.SigleColorPrintCheckBox);
            this.GroupBox2.Location = new System.Drawing.Point(18, 129);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(340, 90);
            this.GroupBox2.TabIndex = 22;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "打印相关";
            // 
            // CenterPrintCheckBox
            // 
            this.CenterPrintCheckBox.AutoSize = true;
            this.CenterPrintCheckBox.Location = new System.Drawing.Point(11, 31);
            this.CenterPrintCheckBox.Name = "CenterPrintCheckBox";
            this.CenterPrintCheckBox.Size = new System.Drawing.Size(312, 16);
            this.CenterPrintCheckBox.TabIndex = 8;
            this.CenterPrintCheckBox.Text = "表格居中打印（不选时，每张表格将以默认形式打印）";
            this.CenterPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // SigleColorPrintCheckBox
            // 
            this.SigleColorPrintCheckBox.AutoSize = true;
            this.SigleColorPrintCheckBox.Location = new System.Drawing.Point(11, 53);
            this.SigleColorPrintCheckBox.Name = "SigleColorPrintCheckBox";
            this.SigleColorPrintCheckBox.Size = new System.Drawing.Size(288, 16);
            this.SigleColorPrintCheckBox.TabIndex = 16;
            this.SigleColorPrintCheckBox.Text = "表格单色打印（不选时，每张表格将以彩色打印）";
            this.SigleColorPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // ＧroupBox1
            // 
            this.ＧroupBox1.Controls.Add(this.AutoFillNumberCheckBox);
            this.ＧroupBox1.Controls.Add(this.AutoFillDateCheckBox);
            this.ＧroupBox1.Controls.Add(this.AutoFillRandomCheckBox);
            this.ＧroupBox1.Location = new System.Drawing.Point(18, 16);
            this.ＧroupBox1.Name = "ＧroupBox1";
            this.ＧroupBox1.Size = new System.Drawing.Size(340, 100);
            this.ＧroupBox1.TabIndex = 21;
            this.ＧroupBox1.TabStop = false;
            this.ＧroupBox1.Text = "表格相关";
            // 
            // AutoFillNumberCheckBox
            // 
            this.AutoFillNumberCheckBox.AutoSize = true;
            this.AutoFillNumberCheckBox.Location = new System.Drawing.Point(17, 25);
            this.AutoFillNumberCheckBox.Name = "AutoFillNumberCheckBox";
            this.AutoFillNumberCheckBox.Size = new System.Drawing.Size(288, 16);
            this.AutoFillNumberCheckBox.TabIndex = 11;
            this.AutoFillNumberCheckBox.Text = "自动填写表格编号（表格右上角的编号自动填写）";
            this.AutoFillNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoFillDateCheckBox
            // 
            this.AutoFillDateCheckBox.AutoSize = true;
            this.AutoFillDateCheckBox.Location = new System.Drawing.Point(17, 47);
            this.AutoFillDateCheckBox.Name = "AutoFillDateCheckBox";
            this.AutoFillDateCheckBox.Size = new System.Drawing.Size(276, 16);
            this.AutoFillDateCheckBox.TabIndex = 10;
            this.AutoFillDateCheckBox.Text = "自动填写当前日期（工程表格建立时自动填写）";
            this.AutoFillDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoFillRandomCheckBox
            // 
            this.AutoFillRandomCheckBox.AutoSize = true;
            this.AutoFillRandomCheckBox.Location = new System.Drawing.Point(17, 69);
            this.AutoFillRandomCheckBox.Name = "AutoFillRandomCheckBox";
            this.AutoFillRandomCheckBox.Size = new System.Drawing.Size(108, 16);
            this.AutoFillRandomCheckBox.TabIndex = 17;
            this.AutoFillRandomCheckBox.Text = "自动填写示例数";
            this.AutoFillRandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReturnButton
            // 
            this.ReturnButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ReturnButton.Location = new System.Drawing.Point(193, 344);
            this.ReturnButton.Name = "ReturnButton";
            this.ReturnButton.Size = new System.Drawing.Size(75, 23);
            this.ReturnButton.TabIndex = 20;
            this.ReturnButton.Text = "取消";
            this.ReturnButton.UseVisualStyleBackColor = true;
            // 
            // SaveCommonSettingButton
            // 
            this.SaveCommonSettingButton.Location = new System.Drawing.Point(92, 344);
            this.SaveCommonSettingButton.Name = "SaveCommonSettingButton";
            this.SaveCommonSettingButton.Size = new System.Drawing.Size(75, 23);
            this.SaveCommonSettingButton.TabIndex = 19;
            this.SaveCommonSettingButton.Text = "确认";
            this.SaveCommonSettingButton.UseVisualStyleBackColor = true;
            this.SaveCommonSettingButton.Click += new System.EventHandler(this.SaveCommonSettingButton_Click);
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.groupBox3);
            this.TabPage2.Controls.Add(this.GroupBox4);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(374, 381);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "高级设置";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ProvinceComboBox);
            this.groupBox3.Controls.Add(this.ChangeProvinceButton);
            this.groupBox3.Location = new System.Drawing.Point(19, 190);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(340, 130);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "系统版本";
            // 
            // ProvinceComboBox
            // 
            this.ProvinceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProvinceComboBox.FormattingEnabled = true;
            this.ProvinceComboBox.Location = new System.Drawing.Point(17, 34);
            this.ProvinceComboBox.Name = "ProvinceComboBox";
            this.ProvinceComboBox.Size = new System.Drawing.Size(283, 20);
            this.ProvinceComboBox.TabIndex = 11;
            // 
            // ChangeProvinceButton
            // 
            this.ChangeProvinceButton.Location = new System.Drawing.Point(17, 65);
            this.ChangeProvinceButton.Name = "ChangeProvinceButton";
            this.ChangeProvinceButton.Size = new System.Drawing.Size(81, 23);
            this.ChangeProvinceButton.TabIndex = 13;
            this.ChangeProvinceButton.Text = "保存更改";
            this.ChangeProvinceButton.UseVisualStyleBackColor = true;
            this.ChangeProvinceButton.Click += new System.EventHandler(this.ChangeProvinceButton_Click);
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.UserFilePathTextBox);
            this.GroupBox4.Controls.Add(this.ReSetUserFilePathButton);
            this.GroupBox4.Controls.Add(this.RecoveryUserFilePathButton);
            this.GroupBox4.Location = new System.Drawing.Point(19, 30);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(340, 125);
            this.GroupBox4.TabIndex = 14;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "用户目录";
            // 
            // UserFilePathTextBox
            // 
            this.UserFilePathTextBox.Location = new System.Drawing.Point(15, 32);
            this.UserFilePathTextBox.Name = "UserFilePathTextBox";
            this.UserFilePathTextBox.ReadOnly = true;
            this.UserFilePathTextBox.Size = new System.Drawing.Size(285, 21);
            this.UserFilePathTextBox.TabIndex = 7;
            // 
            // ReSetUserFilePathButton
            // 
            this.ReSetUserFilePathButton.Location = new System.Drawing.Point(15, 68);
            this.ReSetUserFilePathButton.Name = "ReSetUserFilePathButton";
            this.ReSetUserFilePathButton.Size = new System.Drawing.Size(83, 23);
            this.ReSetUserFilePathButton.TabIndex = 9;
            this.ReSetUserFilePathButton.Text = "重设目录";
            this.ReSetUserFilePathButton.UseVisualStyleBackColor = true;
            this.ReSetUserFilePathButton.Click += new System.EventHandler(this.ReSetUserFilePathButton_Click);
            // 
            // RecoveryUserFilePathButton
            // 
            this.RecoveryUserFilePathButton.Location = new System.Drawing.Point(109, 68);
            this.RecoveryUserFilePathButton.Name = "RecoveryUserFilePathButton";
            this.RecoveryUserFilePathButton.Size = new System.Drawing.Size(110, 23);
            this.RecoveryUserFilePathButton.TabIndex = 10;
            this.RecoveryUserFilePathButton.Text = "恢复为默认目录";
            this.RecoveryUserFilePathButton.UseVisualStyleBackColor = true;
            this.RecoveryUserFilePathButton.Click += new System.EventHandler(this.RecoveryUserFilePathButton_Click);
            // 
            // SoftwareSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 407);
            this.Controls.Add(this.Tab);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareSettingDialog";
            this.ShowIcon = false;
            this.Text = "软件设置";
            this.Shown += new System.EventHandler(this.SoftwareSettingDialog_Shown);
            this.Tab.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackFileKeepDaysNumUpDown)).EndInit();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ＧroupBox1.ResumeLayout(false);
            this.ＧroupBox1.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private void SoftwareSettingDialog_Shown(object sender, EventArgs e)
        {
            // BindArea must run before the province lookup below, because that lookup searches the
            // combo's Items.
            BindArea();
            var setting = AppContext.AppSetting;
            AutoFillNumberCheckBox.Checked = setting.AutoFillTableNumber;
            AutoFillDateCheckBox.Checked = setting.AutoFillCurrentDataTime;
            AutoFillRandomCheckBox.Checked = setting.AutoFillRandom;
            CenterPrintCheckBox.Checked = setting.CenterPrint;
            SigleColorPrintCheckBox.Checked = setting.SigleColorPrint;
            ClearBackFileCheckBox.Checked = setting.ClearBackFile;
            // NumericUpDown throws if the value lies outside its 0–999 range, so a stored
            // BackFileKeepDays such as 1200 would stop loading at this line.
            BackFileKeepDaysNumUpDown.Value = setting.BackFileKeepDays;
            ExitNotPromptCheckBox.Checked = setting.ExitNotPrompt;
            ShowQuickNavCheckBox.Checked = setting.ShowQuickNav;
            UserFilePathTextBox.Text = AppContext.WorkFolder;
            var pro = CollectionUtils.FindObject(ProvinceComboBox.Items, m =>
            {
                return ((ComboBoxItem<int>)m).Tag == setting.ProvinceId;
            });
            // If no item's Tag matches ProvinceId, the combo is left with no selection.
            if (pro != null)
            {
                ProvinceComboBox.SelectedItem = pro;
            }
        }

        private void Tab_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #region 其他设置
        //变更用户文件目录
        private void ReSetUserFilePathButton_Click(object sender, EventArgs e)
        {
            // When a project is open, answering No leaves everything unchanged. Otherwise the
            // project is closed before the folder dialog opens.
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                if (MessageBox.Show("重设目录需要关闭当前工程，确定要继续？", "", MessageBoxButtons.YesNo) ==
                    DialogResult.No)
                {
                    return;
                }
                AppContext.ManagerForm.CloseCurrentOpenedProjectIfOpen();
            }
            using (var fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(fbd.SelectedPath))
                    {
                        MessageBox.Show("未选择目录！");
                        return;
                    }
                    if (!Directory.Exists(fbd.SelectedPath))
                    {
                        MessageBox.Show("目录不存在！");
                        return;
                    }
                    // The new root is the chosen folder plus a fixed subfolder name. Both paths
                    // have backslashes trimmed from their ends and are compared ignoring case, so
                    // "D:\Work\" and "d:\work" count as equal, and the handler returns without
                    // saving.
                    var path = Path.Combine(fbd.SelectedPath, "那云用户文件");
                    var source = AppContext.WorkFolder.Trim("\\".ToCharArray());
                    var target = path.Trim("\\".ToCharArray());
                    if (source.Equals(target, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    // The new root is saved before the optional copy, so it stays in effect even
                    // when the user declines to move files.
                    AppContext.AppSetting.RootFolderOfAllUser = target;
                    AppContext.SaveAppSetting();
                    UserFilePathTextBox.Text = target;
                    if (MessageBox.Show("是否迁移个人文件到新的位置?", "温馨提示", MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                    {
                        //复制目录
                        IOUtils.CopyDirectory(source, target);
                    }
                    AppContext.ManagerForm.LoadUserProjectList();
                    MessageBox.Show("用户目录设定完成");
                    DialogResult = DialogResult.OK;
                }
            }
        }
        //恢复文件目录
        private void RecoveryUserFilePathButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                if (MessageBox.Show("恢复默认目录需要关闭当前工程，确定要继续？", "", MessageBoxButtons.YesNo) ==
                    DialogResult.No)
                {
                    return;
                }
                AppContext.ManagerForm.CloseCurrentOpenedProjectIfOpen();
            }
            // Uses the same trimmed, case-insensitive comparison as the change-folder handler. If
            // the current folder already is the default, nothing is changed.
            var source = AppContext.WorkFolder.Trim("\\".ToCharArray());
            var target = AppContext.DefaultWorkFolder.Trim("\\".ToCharArray());
            if (source.Equals(target, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            // Stores null rather than the default path, while the text box shows the trimmed
            // DefaultWorkFolder.
            AppContext.AppSetting.RootFolderOfAllUser = null;
            AppContext.SaveAppSetting();
            UserFilePathTextBox.Text = target;
            if (MessageBox.Show("是否迁移个人文件到新的位置?", "温馨提示", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
            {
                //复制目录
                IOUtils.CopyDirectory(source, target);
            }
            AppContext.ManagerForm.LoadUserProjectList();
            MessageBox.Show("用户目录恢复完成");
            DialogResult = DialogResult.OK;
        }
        //修改系统版本
        private void ChangeProvinceButton_Click(object sender, EventArgs e)
        {
            var item = ProvinceComboBox.SelectedItem;
            // With nothing selected, a BizException ends the click before any setting changes.
            if (item == null)
            {
                throw new BizException("请选择版本");
            }
            var setting = AppContext.AppSetting;
            setting.ProvinceId = ((ComboBoxItem<int>)item).Tag;
            AppContext.SaveAppSetting();
            // The manager form refreshes its text only after the new ProvinceId has been saved.
            AppContext.ManagerForm.UpdateText();
            MessageBox.Show("系统版本更改完成");
            DialogResult = DialogResult.OK;
        }
        //常规设置
        private void SaveCommonSettingButton_Click(object sender, EventArgs e)
        {
            // Copies all nine general options from the controls and saves them. The province and
            // folder settings are left as they are.
            var setting = AppContext.AppSetting;
            setting.AutoFillTableNumber = AutoFillNumberCheckBox.Checked;
            setting.AutoFillCurrentDataTime = AutoFillDateCheckBox.Checked;
            setting.AutoFillRandom = AutoFillRandomCheckBox.Checked;
            setting.CenterPrint = CenterPrintCheckBox.Checked;
            setting.SigleColorPrint = SigleColorPrintCheckBox.Checked;
            setting.ClearBackFile = ClearBackFileCheckBox.Checked;
            // The control's range is 0–999 with no decimals, so the conversion always yields a
            // whole number within int.
            setting.BackFileKeepDays = Convert.ToInt32(BackFileKeepDaysNumUpDown.Value);
            setting.ExitNotPrompt = ExitNotPromptCheckBox.Checked;
            setting.ShowQuickNav = ShowQuickNavCheckBox.Checked;
            AppContext.SaveAppSetting();
            MessageBox.Show("常规设置保存完成");
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
