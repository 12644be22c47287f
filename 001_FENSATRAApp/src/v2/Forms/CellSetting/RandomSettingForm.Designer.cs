using System.ComponentModel;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class RandomSettingForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ClearAveragePassRatePositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.GetAveragePassRatePositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.AveragePassRatePositionTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ShowPassNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.AddRandomButton = new System.Windows.Forms.Button();
            this.AutoSetCheckBox = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.GridView_RandomArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_LimitedMinValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridView_AllowMinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_AllowMaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_LimitedManValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridView_OverweightMultiples = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_CheckNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_PassNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_PassRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ClearLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SelectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetPassRateCellLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetPassNumberCellLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetCheckNumberCellLinkLabel = new System.Windows.Forms.LinkLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ClearAveragePassRatePositionLinkLabel);
            this.panel1.Controls.Add(this.GetAveragePassRatePositionLinkLabel);
            this.panel1.Controls.Add(this.AveragePassRatePositionTextBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ShowPassNumberCheckBox);
            this.panel1.Controls.Add(this.SaveButton);
            this.panel1.Controls.Add(this.AddRandomButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(664, 30);
            this.panel1.TabIndex = 0;
            // 
            // ClearAveragePassRatePositionLinkLabel
            // 
            this.ClearAveragePassRatePositionLinkLabel.AutoSize = true;
            this.ClearAveragePassRatePositionLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.ClearAveragePassRatePositionLinkLabel.Location = new System.Drawing.Point(359, 9);
            this.ClearAveragePassRatePositionLinkLabel.Name = "ClearAveragePassRatePositionLinkLabel";
            this.ClearAveragePassRatePositionLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.ClearAveragePassRatePositionLinkLabel.TabIndex = 93;
            this.ClearAveragePassRatePositionLinkLabel.TabStop = true;
            this.ClearAveragePassRatePositionLinkLabel.Text = "清除";
            this.ClearAveragePassRatePositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClearAveragePassRatePositionLinkLabel_LinkClicked);
            // 
            // GetAveragePassRatePositionLinkLabel
            // 
            this.GetAveragePassRatePositionLinkLabel.AutoSize = true;
            this.GetAveragePassRatePositionLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.GetAveragePassRatePositionLinkLabel.Location = new System.Drawing.Point(328, 9);
            this.GetAveragePassRatePositionLinkLabel.Name = "GetAveragePassRatePositionLinkLabel";
            this.GetAveragePassRatePositionLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.GetAveragePassRatePositionLinkLabel.TabIndex = 92;
            this.GetAveragePassRatePositionLinkLabel.TabStop = true;
            this.GetAveragePassRatePositionLinkLabel.Text = "获取";
            this.GetAveragePassRatePositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetAveragePassRatePositionLinkLabel_LinkClicked);
            // 
            // AveragePassRatePositionTextBox
            // 
            this.AveragePassRatePositionTextBox.Location = new System.Drawing.Point(293, 4);
            this.AveragePassRatePositionTextBox.Name = "AveragePassRatePositionTextBox";
            this.AveragePassRatePositionTextBox.ReadOnly = true;
            this.AveragePassRatePositionTextBox.Size = new System.Drawing.Size(31, 21);
            this.AveragePassRatePositionTextBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(217, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "平均合格率:";
            // 
            // ShowPassNumberCheckBox
            // 
            this.ShowPassNumberCheckBox.AutoSize = true;
            this.ShowPassNumberCheckBox.Location = new System.Drawing.Point(116, 7);
            this.ShowPassNumberCheckBox.Name = "ShowPassNumberCheckBox";
            this.ShowPassNumberCheckBox.Size = new System.Drawing.Size(84, 16);
            this.ShowPassNumberCheckBox.TabIndex = 5;
            this.ShowPassNumberCheckBox.Text = "设置其他格";
            this.ShowPassNumberCheckBox.UseVisualStyleBackColor = true;
            this.ShowPassNumberCheckBox.CheckedChanged += new System.EventHandler(this.ShowPassNumberCheckBox_CheckedChanged);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveButton.ForeColor = System.Drawing.Color.White;
            this.SaveButton.Location = new System.Drawing.Point(584, 3);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 4;
            this.SaveButton.Text = "保存设置";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // AddRandomButton
            // 
            this.AddRandomButton.Location = new System.Drawing.Point(5, 3);
            this.AddRandomButton.Name = "AddRandomButton";
            this.AddRandomButton.Size = new System.Drawing.Size(104, 23);
            this.AddRandomButton.TabIndex = 0;
            this.AddRandomButton.Text = "添加示例数区域";
            this.AddRandomButton.UseVisualStyleBackColor = true;
            this.AddRandomButton.Click += new System.EventHandler(this.AddRandomButton_Click);
            // 
            // AutoSetCheckBox
            // 
            this.AutoSetCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoSetCheckBox.AutoSize = true;
            this.AutoSetCheckBox.Location = new System.Drawing.Point(348, 6);
            this.AutoSetCheckBox.Name = "AutoSetCheckBox";
            this.AutoSetCheckBox.Size = new System.Drawing.Size(72, 16);
            this.AutoSetCheckBox.TabIndex = 9;
            this.AutoSetCheckBox.Text = "获取同列";
            this.AutoSetCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.GridView1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 30);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panel3.Size = new System.Drawing.Size(664, 206);
            this.panel3.TabIndex = 1;
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GridView1.ColumnHeadersHeight = 24;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView_RandomArea,
            this.GridView_LimitedMinValue,
            this.GridView_AllowMinValue,
            this.GridView_AllowMaxValue,
            this.GridView_LimitedManValue,
            this.GridView_OverweightMultiples,
            this.GridView_CheckNumber,
            this.GridView_PassNumber,
            this.GridView_PassRate});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GridView1.EnableHeadersVisualStyles = false;
            this.GridView1.Location = new System.Drawing.Point(5, 0);
            this.GridView1.Name = "GridView1";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.GridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.GridView1.RowTemplate.Height = 24;
            this.GridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView1.Size = new System.Drawing.Size(654, 206);
            this.GridView1.TabIndex = 0;
            this.GridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellClick);
            this.GridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridView1_CellFormatting);
            this.GridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridView1_CellMouseClick);
            this.GridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GridView1_CellValidating);
            this.GridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView1_KeyDown);
            // 
            // GridView_RandomArea
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.GridView_RandomArea.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridView_RandomArea.FillWeight = 150F;
            this.GridView_RandomArea.HeaderText = "示例数区域";
            this.GridView_RandomArea.Name = "GridView_RandomArea";
            this.GridView_RandomArea.ReadOnly = true;
            // 
            // GridView_LimitedMinValue
            // 
            this.GridView_LimitedMinValue.DataPropertyName = "LimitedMinValue";
            this.GridView_LimitedMinValue.HeaderText = "限下界";
            this.GridView_LimitedMinValue.Name = "GridView_LimitedMinValue";
            // 
            // GridView_AllowMinValue
            // 
            this.GridView_AllowMinValue.DataPropertyName = "AllowMinValue";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.GridView_AllowMinValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.GridView_AllowMinValue.HeaderText = "最小值";
            this.GridView_AllowMinValue.Name = "GridView_AllowMinValue";
            // 
            // GridView_AllowMaxValue
            // 
            this.GridView_AllowMaxValue.DataPropertyName = "AllowMaxValue";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.GridView_AllowMaxValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.GridView_AllowMaxValue.HeaderText = "最大值";
            this.GridView_AllowMaxValue.Name = "GridView_AllowMaxValue";
            // 
            // GridView_LimitedManValue
            // 
            this.GridView_LimitedManValue.DataPropertyName = "LimitedMaxValue";
            this.GridView_LimitedManValue.HeaderText = "限上界";
            this.GridView_LimitedManValue.Name = "GridView_LimitedManValue";
            // 
            // GridView_OverweightMultiples
            // 
            this.GridView_OverweightMultiples.DataPropertyName = "OverweightMultiples";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.GridView_OverweightMultiples.DefaultCellStyle = dataGridViewCellStyle6;
            this.GridView_OverweightMultiples.FillWeight = 130F;
            this.GridView_OverweightMultiples.HeaderText = "超标倍数";
            this.GridView_OverweightMultiples.Name = "GridView_OverweightMultiples";
            // 
            // GridView_CheckNumber
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.GridView_CheckNumber.DefaultCellStyle = dataGridViewCellStyle7;
            this.GridView_CheckNumber.FillWeight = 130F;
            this.GridView_CheckNumber.HeaderText = "应测数格";
            this.GridView_CheckNumber.Name = "GridView_CheckNumber";
            this.GridView_CheckNumber.ReadOnly = true;
            // 
            // GridView_PassNumber
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.GridView_PassNumber.DefaultCellStyle = dataGridViewCellStyle8;
            this.GridView_PassNumber.FillWeight = 130F;
            this.GridView_PassNumber.HeaderText = "合格数格";
            this.GridView_PassNumber.Name = "GridView_PassNumber";
            this.GridView_PassNumber.ReadOnly = true;
            // 
            // GridView_PassRate
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.GridView_PassRate.DefaultCellStyle = dataGridViewCellStyle9;
            this.GridView_PassRate.FillWeight = 130F;
            this.GridView_PassRate.HeaderText = "合格率格";
            this.GridView_PassRate.Name = "GridView_PassRate";
            this.GridView_PassRate.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Clear});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // Menu_Clear
            // 
            this.Menu_Clear.Name = "Menu_Clear";
            this.Menu_Clear.Size = new System.Drawing.Size(100, 22);
            this.Menu_Clear.Text = "清除";
            this.Menu_Clear.Click += new System.EventHandler(this.Menu_Clear_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ClearLinkLabel);
            this.panel4.Controls.Add(this.SelectAllLinkLabel);
            this.panel4.Controls.Add(this.AutoSetCheckBox);
            this.panel4.Controls.Add(this.SetPassRateCellLinkLabel);
            this.panel4.Controls.Add(this.SetPassNumberCellLinkLabel);
            this.panel4.Controls.Add(this.SetCheckNumberCellLinkLabel);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 236);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(664, 25);
            this.panel4.TabIndex = 2;
            // 
            // ClearLinkLabel
            // 
            this.ClearLinkLabel.AutoSize = true;
            this.ClearLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.ClearLinkLabel.Location = new System.Drawing.Point(43, 7);
            this.ClearLinkLabel.Name = "ClearLinkLabel";
            this.ClearLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.ClearLinkLabel.TabIndex = 92;
            this.ClearLinkLabel.TabStop = true;
            this.ClearLinkLabel.Text = "清除";
            this.ClearLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClearLinkLabel_LinkClicked);
            // 
            // SelectAllLinkLabel
            // 
            this.SelectAllLinkLabel.AutoSize = true;
            this.SelectAllLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SelectAllLinkLabel.Location = new System.Drawing.Point(8, 7);
            this.SelectAllLinkLabel.Name = "SelectAllLinkLabel";
            this.SelectAllLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SelectAllLinkLabel.TabIndex = 91;
            this.SelectAllLinkLabel.TabStop = true;
            this.SelectAllLinkLabel.Text = "全选";
            this.SelectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectAllLinkLabel_LinkClicked);
            // 
            // SetPassRateCellLinkLabel
            // 
            this.SetPassRateCellLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SetPassRateCellLinkLabel.AutoSize = true;
            this.SetPassRateCellLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetPassRateCellLinkLabel.Location = new System.Drawing.Point(583, 7);
            this.SetPassRateCellLinkLabel.Name = "SetPassRateCellLinkLabel";
            this.SetPassRateCellLinkLabel.Size = new System.Drawing.Size(77, 12);
            this.SetPassRateCellLinkLabel.TabIndex = 19;
            this.SetPassRateCellLinkLabel.TabStop = true;
            this.SetPassRateCellLinkLabel.Text = "获取合格率格";
            this.SetPassRateCellLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetPassRateCellLinkLabel_LinkClicked);
            // 
            // SetPassNumberCellLinkLabel
            // 
            this.SetPassNumberCellLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SetPassNumberCellLinkLabel.AutoSize = true;
            this.SetPassNumberCellLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetPassNumberCellLinkLabel.Location = new System.Drawing.Point(500, 7);
            this.SetPassNumberCellLinkLabel.Name = "SetPassNumberCellLinkLabel";
            this.SetPassNumberCellLinkLabel.Size = new System.Drawing.Size(77, 12);
            this.SetPassNumberCellLinkLabel.TabIndex = 18;
            this.SetPassNumberCellLinkLabel.TabStop = true;
            this.SetPassNumberCellLinkLabel.Text = "获取合格数格";
            this.SetPassNumberCellLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetPassNumbeCellLinkLabel_LinkClicked);
            // 
            // SetCheckNumberCellLinkLabel
            // 
            this.SetCheckNumberCellLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SetCheckNumberCellLinkLabel.AutoSize = true;
            this.SetCheckNumberCellLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetCheckNumberCellLinkLabel.Location = new System.Drawing.Point(417, 7);
            this.SetCheckNumberCellLinkLabel.Name = "SetCheckNumberCellLinkLabel";
            this.SetCheckNumberCellLinkLabel.Size = new System.Drawing.Size(77, 12);
            this.SetCheckNumberCellLinkLabel.TabIndex = 17;
            this.SetCheckNumberCellLinkLabel.TabStop = true;
            this.SetCheckNumberCellLinkLabel.Text = "获取应测数格";
            this.SetCheckNumberCellLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetCheckNumberCellLinkLabel_LinkClicked);
            // 
            // RandomSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 261);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RandomSettingForm";
            this.ShowIcon = false;
            this.Text = "示例数设置";
            this.Shown += new System.EventHandler(this.RandomSettingForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button AddRandomButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.CheckBox ShowPassNumberCheckBox;
        private System.Windows.Forms.ToolStripMenuItem Menu_Clear;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_RandomArea;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GridView_LimitedMinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_AllowMinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_AllowMaxValue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GridView_LimitedManValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_OverweightMultiples;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_CheckNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_PassNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_PassRate;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox AutoSetCheckBox;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.LinkLabel SetCheckNumberCellLinkLabel;
        private System.Windows.Forms.LinkLabel SetPassRateCellLinkLabel;
        private System.Windows.Forms.LinkLabel SetPassNumberCellLinkLabel;
        private LinkLabel ClearLinkLabel;
        private LinkLabel SelectAllLinkLabel;
        private Label label1;
        private TextBox AveragePassRatePositionTextBox;
        private LinkLabel GetAveragePassRatePositionLinkLabel;
        private LinkLabel ClearAveragePassRatePositionLinkLabel;
        private HelpProvider helpProvider1;
    }
}
