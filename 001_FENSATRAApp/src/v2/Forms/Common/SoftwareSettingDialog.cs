/*
 * A modal settings dialog that loads the application settings with a command when it is shown and
 * copies them into checkboxes, two day-count spinners, a label's Tag and two font combo boxes. On
 * confirm it reads every control back into one save command and closes with OK. The
 * JianCheckRecordFormat string is kept in JianCheckRecordLabel.Tag from load through the format
 * editor to save. ReturnButton closes with Cancel and sends nothing. The caption help button sends
 * a help-page command instead of entering help mode.
 */
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using NY.Common.Delegates;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.Bus;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Forms.Common
{
    public class SoftwareSettingDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private System.Windows.Forms.CheckBox ShowQuickNavCheckBox;
        private System.Windows.Forms.CheckBox AutoFillRandomCheckBox;
        private System.Windows.Forms.CheckBox SigleColorPrintCheckBox;
        private System.Windows.Forms.CheckBox ClearBackFileCheckBox;
        private System.Windows.Forms.CheckBox CenterPrintCheckBox;
        private System.Windows.Forms.CheckBox ExitNotPromptCheckBox;
        private System.Windows.Forms.CheckBox AutoFillDateCheckBox;
        private System.Windows.Forms.CheckBox AutoFillNumberCheckBox;
        private System.Windows.Forms.Button ReturnButton;
        private System.Windows.Forms.Button SaveCommonSettingButton;
        /// <summary>
        /// The name starts with a full-width Ｇ, so this is a different field from GroupBox1 below;
        /// it holds the table-related options.
        /// </summary>
        private System.Windows.Forms.GroupBox ＧroupBox1;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.NumericUpDown BackFileKeepDaysNumUpDown;
        private System.Windows.Forms.Label JianCheckRecordLabel;
        private System.Windows.Forms.LinkLabel JianCheckRecordSetLinkLabel;
        private System.Windows.Forms.NumericUpDown ProjectTrashKeepDaysNumUpDown;
        private System.Windows.Forms.CheckBox ClearProjectTrashCheckBox;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox UserFontComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox TableFontComboBox;
        private System.Windows.Forms.Label label6;
        private System.ComponentModel.IContainer components = null;

        public SoftwareSettingDialog(ICommandSender commandSender, IEventPublisher eventPublisher,
            ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            InitializeComponent();
            // WinForms shows the caption help button only when MaximizeBox and MinimizeBox are
            // false, which InitializeComponent sets.
            helpProvider1.SetShowHelp(this, true);
            this.HelpButton = true;
        }

        private void SoftwareSettingDialog_Shown(object sender, System.EventArgs e)
        {
            // Settings are fetched in Shown rather than the constructor, so each showing of the
            // dialog starts from the current saved values.
            var setting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);

            this.AutoFillNumberCheckBox.Checked = setting.AutoFillTableNumber;
            this.AutoFillDateCheckBox.Checked = setting.AutoFillCurrentDataTime;
            this.AutoFillRandomCheckBox.Checked = setting.AutoFillRandom;
            this.CenterPrintCheckBox.Checked = setting.CenterPrint;
            this.SigleColorPrintCheckBox.Checked = setting.SigleColorPrint;
            this.ClearBackFileCheckBox.Checked = setting.ClearBackFile;
            // The spinner range is 0 to 999 (Maximum set in InitializeComponent, default Minimum
            // 0); a stored value outside it makes the Value setter throw
            // ArgumentOutOfRangeException.
            this.BackFileKeepDaysNumUpDown.Value = setting.BackFileKeepDays;
            this.ExitNotPromptCheckBox.Checked = setting.ExitNotPrompt;
            this.ShowQuickNavCheckBox.Checked = setting.ShowQuickNav;
            this.ClearProjectTrashCheckBox.Checked = setting.ClearProjectTrash;
            this.ProjectTrashKeepDaysNumUpDown.Value = setting.ProjectTrashKeepDays;
            // The format string has no visible control; the Tag carries it until the format editor
            // or the save handler reads it.
            JianCheckRecordLabel.Tag = setting.JianCheckRecordFormat;

            var fonts = ComboBoxItem<FontFamily>.CreateList(new InstalledFontCollection().Families, item => item.Name);
            // The entry at index 0 has a null Tag and stands for keeping the original font; both
            // combo boxes share this list.
            fonts.Insert(0, new ComboBoxItem<FontFamily>(null, "-原字体-"));
            ComboBoxUtils.BindList(TableFontComboBox, fonts, null);
            ComboBoxUtils.BindList(UserFontComboBox, fonts, null);
            // The null-Tag entry matches when the saved name is null or empty, otherwise an entry
            // matches by family name. For example, TableFont "" selects index 0 and TableFont
            // "Arial" selects the Arial entry.
            ComboBoxUtils.SetSelect<ComboBoxItem<FontFamily>>(TableFontComboBox,
                m => (m.Tag == null && string.IsNullOrEmpty(setting.TableFont)) || m?.Tag?.Name == setting.TableFont);
            ComboBoxUtils.SetSelect<ComboBoxItem<FontFamily>>(UserFontComboBox, m => (m.Tag == null && string.IsNullOrEmpty(setting.UserFont)) || m?.Tag?.Name == setting.UserFont);
        }

        private void SaveCommonSettingButton_Click(object sender, System.EventArgs e)
        {
            // No selection or the null-Tag entry both give "", which the load predicate maps back
            // to index 0 on the next showing.
            var tableFont = (TableFontComboBox.SelectedItem as ComboBoxItem<FontFamily>)?.Tag?.Name ?? "";
            var userFont = (UserFontComboBox.SelectedItem as ComboBoxItem<FontFamily>)?.Tag?.Name ?? "";
            _commandSender.Send(new SaveAppSettingCommand()
            {
                AutoFillTableNumber = this.AutoFillNumberCheckBox.Checked,
                AutoFillCurrentDataTime = this.AutoFillDateCheckBox.Checked,
                AutoFillRandom = this.AutoFillRandomCheckBox.Checked,
                CenterPrint = this.CenterPrintCheckBox.Checked,
                SigleColorPrint = this.SigleColorPrintCheckBox.Checked,
                ClearBackFile = this.ClearBackFileCheckBox.Checked,
                BackFileKeepDays = Convert.ToInt32(this.BackFileKeepDaysNumUpDown.Value),
                ClearProjectTrash = this.ClearProjectTrashCheckBox.Checked,
                ProjectTrashKeepDays = Convert.ToInt32(this.ProjectTrashKeepDaysNumUpDown.Value),
                ExitNotPrompt = this.ExitNotPromptCheckBox.Checked,
                ShowQuickNav = this.ShowQuickNavCheckBox.Checked,
                JianCheckRecordFormat = (string)JianCheckRecordLabel.Tag,
                TableFont = tableFont,
                UserFont = userFont

            });
            // Setting DialogResult closes the modal dialog; it is reached only after Send returns,
            // so an exception from Send leaves the dialog open.
            this.DialogResult = DialogResult.OK;
        }

        private void JianCheckRecordSetLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The editor starts from the current Tag value; the Tag is replaced only on OK, and
            // nothing is stored until the save button sends the command.
            using (var form = new JianCheckRecordFormatSetForm((string)JianCheckRecordLabel.Tag))
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                var result = form.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    JianCheckRecordLabel.Tag = form.FormatContent;
                }
            }
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            _commandSender.Send(new ShowHelpPageCommand(this, ShowHelpPageCommand.PageType.AppSetting));
            // Cancelling stops the default help-cursor mode, so the click only opens the settings
            // help page.
            e.Cancel = true;
        }

        /// <summary>
        /// Reports false to the DialogBase hook named HandleEnterKey.
        /// </summary>
        protected override bool HandleEnterKey => false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the day spinners get Maximum 999, ReturnButton gets
        /// DialogResult.Cancel, and the Shown, Click and LinkClicked handlers used above are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.ProjectTrashKeepDaysNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.ClearProjectTrashCheckBox = new System.Windows.Forms.CheckBox();
            this.BackFileKeepDaysNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.ClearBackFileCheckBox = new System.Windows.Forms.CheckBox();
            this.ExitNotPromptCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowQuickNavCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.CenterPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.SigleColorPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.ＧroupBox1 = new System.Windows.Forms.GroupBox();
            this.JianCheckRecordSetLinkLabel = new System.Windows.Forms.LinkLabel();
            this.JianCheckRecordLabel = new System.Windows.Forms.Label();
            this.AutoFillNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoFillDateCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoFillRandomCheckBox = new System.Windows.Forms.CheckBox();
            this.ReturnButton = new System.Windows.Forms.Button();
            this.SaveCommonSettingButton = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.UserFontComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TableFontComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectTrashKeepDaysNumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackFileKeepDaysNumUpDown)).BeginInit();
            this.GroupBox2.SuspendLayout();
            this.ＧroupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.ProjectTrashKeepDaysNumUpDown);
            this.GroupBox1.Controls.Add(this.ClearProjectTrashCheckBox);
            this.GroupBox1.Controls.Add(this.BackFileKeepDaysNumUpDown);
            this.GroupBox1.Controls.Add(this.ClearBackFileCheckBox);
            this.GroupBox1.Controls.Add(this.ExitNotPromptCheckBox);
            this.GroupBox1.Controls.Add(this.ShowQuickNavCheckBox);
            this.GroupBox1.Location = new System.Drawing.Point(5, 197);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(340, 110);
            this.GroupBox1.TabIndex = 23;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "其他";
            // 
            // ProjectTrashKeepDaysNumUpDown
            // 
            this.ProjectTrashKeepDaysNumUpDown.Location = new System.Drawing.Point(131, 42);
            this.ProjectTrashKeepDaysNumUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ProjectTrashKeepDaysNumUpDown.Name = "ProjectTrashKeepDaysNumUpDown";
            this.ProjectTrashKeepDaysNumUpDown.Size = new System.Drawing.Size(38, 21);
            this.ProjectTrashKeepDaysNumUpDown.TabIndex = 21;
            // 
            // ClearProjectTrashCheckBox
            // 
            this.ClearProjectTrashCheckBox.AutoSize = true;
            this.ClearProjectTrashCheckBox.Location = new System.Drawing.Point(12, 45);
            this.ClearProjectTrashCheckBox.Name = "ClearProjectTrashCheckBox";
            this.ClearProjectTrashCheckBox.Size = new System.Drawing.Size(318, 16);
            this.ClearProjectTrashCheckBox.TabIndex = 20;
            this.ClearProjectTrashCheckBox.Text = "工程回收站表格超        天后自动删除(0默认不删除)";
            this.ClearProjectTrashCheckBox.UseVisualStyleBackColor = true;
            // 
            // BackFileKeepDaysNumUpDown
            // 
            this.BackFileKeepDaysNumUpDown.Location = new System.Drawing.Point(131, 18);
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
            this.ClearBackFileCheckBox.Location = new System.Drawing.Point(12, 21);
            this.ClearBackFileCheckBox.Name = "ClearBackFileCheckBox";
            this.ClearBackFileCheckBox.Size = new System.Drawing.Size(318, 16);
            this.ClearBackFileCheckBox.TabIndex = 14;
            this.ClearBackFileCheckBox.Text = "本地备份文件超过        天后自动删除(0默认不删除)";
            this.ClearBackFileCheckBox.UseVisualStyleBackColor = true;
            // 
            // ExitNotPromptCheckBox
            // 
            this.ExitNotPromptCheckBox.AutoSize = true;
            this.ExitNotPromptCheckBox.Location = new System.Drawing.Point(12, 67);
            this.ExitNotPromptCheckBox.Name = "ExitNotPromptCheckBox";
            this.ExitNotPromptCheckBox.Size = new System.Drawing.Size(168, 16);
            this.ExitNotPromptCheckBox.TabIndex = 9;
            this.ExitNotPromptCheckBox.Text = "关闭软件时，直接退出软件";
            this.ExitNotPromptCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowQuickNavCheckBox
            // 
            this.ShowQuickNavCheckBox.AutoSize = true;
            this.ShowQuickNavCheckBox.Location = new System.Drawing.Point(12, 89);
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
            this.GroupBox2.Location = new System.Drawing.Point(5, 121);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(340, 72);
            this.GroupBox2.TabIndex = 22;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "打印相关";
            // 
            // CenterPrintCheckBox
            // 
            this.CenterPrintCheckBox.AutoSize = true;
            this.CenterPrintCheckBox.Location = new System.Drawing.Point(13, 23);
            this.CenterPrintCheckBox.Name = "CenterPrintCheckBox";
            this.CenterPrintCheckBox.Size = new System.Drawing.Size(312, 16);
            this.CenterPrintCheckBox.TabIndex = 8;
            this.CenterPrintCheckBox.Text = "表格居中打印（不选时，每张表格将以默认形式打印）";
            this.CenterPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // SigleColorPrintCheckBox
            // 
            this.SigleColorPrintCheckBox.AutoSize = true;
            this.SigleColorPrintCheckBox.Location = new System.Drawing.Point(13, 45);
            this.SigleColorPrintCheckBox.Name = "SigleColorPrintCheckBox";
            this.SigleColorPrintCheckBox.Size = new System.Drawing.Size(288, 16);
            this.SigleColorPrintCheckBox.TabIndex = 16;
            this.SigleColorPrintCheckBox.Text = "表格单色打印（不选时，每张表格将以彩色打印）";
            this.SigleColorPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // ＧroupBox1
            // 
            this.ＧroupBox1.Controls.Add(this.JianCheckRecordSetLinkLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckRecordLabel);
            this.ＧroupBox1.Controls.Add(this.AutoFillNumberCheckBox);
            this.ＧroupBox1.Controls.Add(this.AutoFillDateCheckBox);
            this.ＧroupBox1.Controls.Add(this.AutoFillRandomCheckBox);
            this.ＧroupBox1.Location = new System.Drawing.Point(5, 5);
            this.ＧroupBox1.Name = "ＧroupBox1";
            this.ＧroupBox1.Size = new System.Drawing.Size(340, 110);
            this.ＧroupBox1.TabIndex = 21;
            this.ＧroupBox1.TabStop = false;
            this.ＧroupBox1.Text = "表格相关";
            // 
            // JianCheckRecordSetLinkLabel
            // 
            this.JianCheckRecordSetLinkLabel.AutoSize = true;
            this.JianCheckRecordSetLinkLabel.Location = new System.Drawing.Point(134, 89);
            this.JianCheckRecordSetLinkLabel.Name = "JianCheckRecordSetLinkLabel";
            this.JianCheckRecordSetLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.JianCheckRecordSetLinkLabel.TabIndex = 19;
            this.JianCheckRecordSetLinkLabel.TabStop = true;
            this.JianCheckRecordSetLinkLabel.Text = "设置";
            this.JianCheckRecordSetLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JianCheckRecordSetLinkLabel_LinkClicked);
            // 
            // JianCheckRecordLabel
            // 
            this.JianCheckRecordLabel.AutoSize = true;
            this.JianCheckRecordLabel.Location = new System.Drawing.Point(16, 89);
            this.JianCheckRecordLabel.Name = "JianCheckRecordLabel";
            this.JianCheckRecordLabel.Size = new System.Drawing.Size(113, 12);
            this.JianCheckRecordLabel.TabIndex = 18;
            this.JianCheckRecordLabel.Text = "检验批检查记录格式";
            // 
            // AutoFillNumberCheckBox
            // 
            this.AutoFillNumberCheckBox.AutoSize = true;
            this.AutoFillNumberCheckBox.Location = new System.Drawing.Point(16, 22);
            this.AutoFillNumberCheckBox.Name = "AutoFillNumberCheckBox";
            this.AutoFillNumberCheckBox.Size = new System.Drawing.Size(288, 16);
            this.AutoFillNumberCheckBox.TabIndex = 11;
            this.AutoFillNumberCheckBox.Text = "自动填写表格编号（表格右上角的编号自动填写）";
            this.AutoFillNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoFillDateCheckBox
            // 
            this.AutoFillDateCheckBox.AutoSize = true;
            this.AutoFillDateCheckBox.Location = new System.Drawing.Point(16, 44);
            this.AutoFillDateCheckBox.Name = "AutoFillDateCheckBox";
            this.AutoFillDateCheckBox.Size = new System.Drawing.Size(276, 16);
            this.AutoFillDateCheckBox.TabIndex = 10;
            this.AutoFillDateCheckBox.Text = "自动填写当前日期（工程表格建立时自动填写）";
            this.AutoFillDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoFillRandomCheckBox
            // 
            this.AutoFillRandomCheckBox.AutoSize = true;
            this.AutoFillRandomCheckBox.Location = new System.Drawing.Point(16, 66);
            this.AutoFillRandomCheckBox.Name = "AutoFillRandomCheckBox";
            this.AutoFillRandomCheckBox.Size = new System.Drawing.Size(108, 16);
            this.AutoFillRandomCheckBox.TabIndex = 17;
            this.AutoFillRandomCheckBox.Text = "自动填写示例数";
            this.AutoFillRandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReturnButton
            // 
            this.ReturnButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ReturnButton.Location = new System.Drawing.Point(186, 387);
            this.ReturnButton.Name = "ReturnButton";
            this.ReturnButton.Size = new System.Drawing.Size(75, 23);
            this.ReturnButton.TabIndex = 20;
            this.ReturnButton.Text = "取消";
            this.ReturnButton.UseVisualStyleBackColor = true;
            // 
            // SaveCommonSettingButton
            // 
            this.SaveCommonSettingButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.SaveCommonSettingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveCommonSettingButton.ForeColor = System.Drawing.Color.White;
            this.SaveCommonSettingButton.Location = new System.Drawing.Point(105, 387);
            this.SaveCommonSettingButton.Name = "SaveCommonSettingButton";
            this.SaveCommonSettingButton.Size = new System.Drawing.Size(75, 23);
            this.SaveCommonSettingButton.TabIndex = 19;
            this.SaveCommonSettingButton.Text = "确认";
            this.SaveCommonSettingButton.UseVisualStyleBackColor = false;
            this.SaveCommonSettingButton.Click += new System.EventHandler(this.SaveCommonSettingButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.UserFontComboBox);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.TableFontComboBox);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(5, 313);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(340, 65);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "表格字体";
            // 
            // UserFontComboBox
            // 
            this.UserFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UserFontComboBox.FormattingEnabled = true;
            this.UserFontComboBox.Items.AddRange(new object[] {
            "整数",
            "1位小数",
            "2位小数",
            "3位小数"});
            this.UserFontComboBox.Location = new System.Drawing.Point(180, 39);
            this.UserFontComboBox.Name = "UserFontComboBox";
            this.UserFontComboBox.Size = new System.Drawing.Size(128, 20);
            this.UserFontComboBox.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "用户输入字体：";
            // 
            // TableFontComboBox
            // 
            this.TableFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TableFontComboBox.FormattingEnabled = true;
            this.TableFontComboBox.Items.AddRange(new object[] {
            "整数",
            "1位小数",
            "2位小数",
            "3位小数"});
            this.TableFontComboBox.Location = new System.Drawing.Point(180, 15);
            this.TableFontComboBox.Name = "TableFontComboBox";
            this.TableFontComboBox.Size = new System.Drawing.Size(128, 20);
            this.TableFontComboBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "表格本身字体：";
            // 
            // SoftwareSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(351, 417);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.ＧroupBox1);
            this.Controls.Add(this.SaveCommonSettingButton);
            this.Controls.Add(this.ReturnButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareSettingDialog";
            this.ShowIcon = false;
            this.Text = "软件设置";
            this.Shown += new System.EventHandler(this.SoftwareSettingDialog_Shown);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectTrashKeepDaysNumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackFileKeepDaysNumUpDown)).EndInit();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ＧroupBox1.ResumeLayout(false);
            this.ＧroupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
