namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class HglSettingForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.AveragePassRatePositionTextBox = new System.Windows.Forms.TextBox();
            this.GetAveragePassRatePositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ClearAveragePassRatePositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.PassRateListBox = new System.Windows.Forms.ListBox();
            this.AddPassRateLinkLabel = new System.Windows.Forms.LinkLabel();
            this.RemovePassRateLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.Text = "平均合格率位置";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // AveragePassRatePositionTextBox
            // 
            this.AveragePassRatePositionTextBox.Location = new System.Drawing.Point(104, 12);
            this.AveragePassRatePositionTextBox.ReadOnly = true;
            this.AveragePassRatePositionTextBox.Size = new System.Drawing.Size(100, 21);
            this.AveragePassRatePositionTextBox.Name = "AveragePassRatePositionTextBox";
            this.AveragePassRatePositionTextBox.TabIndex = 1;
            // 
            // GetAveragePassRatePositionLinkLabel
            // 
            this.GetAveragePassRatePositionLinkLabel.AutoSize = true;
            this.GetAveragePassRatePositionLinkLabel.Location = new System.Drawing.Point(212, 16);
            this.GetAveragePassRatePositionLinkLabel.Size = new System.Drawing.Size(53, 12);
            this.GetAveragePassRatePositionLinkLabel.TabStop = true;
            this.GetAveragePassRatePositionLinkLabel.Text = "取选中格";
            this.GetAveragePassRatePositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetAveragePassRatePositionLinkLabel_LinkClicked);
            this.GetAveragePassRatePositionLinkLabel.Name = "GetAveragePassRatePositionLinkLabel";
            this.GetAveragePassRatePositionLinkLabel.TabIndex = 2;
            // 
            // ClearAveragePassRatePositionLinkLabel
            // 
            this.ClearAveragePassRatePositionLinkLabel.AutoSize = true;
            this.ClearAveragePassRatePositionLinkLabel.Location = new System.Drawing.Point(272, 16);
            this.ClearAveragePassRatePositionLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.ClearAveragePassRatePositionLinkLabel.TabStop = true;
            this.ClearAveragePassRatePositionLinkLabel.Text = "清除";
            this.ClearAveragePassRatePositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClearAveragePassRatePositionLinkLabel_LinkClicked);
            this.ClearAveragePassRatePositionLinkLabel.Name = "ClearAveragePassRatePositionLinkLabel";
            this.ClearAveragePassRatePositionLinkLabel.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.Text = "参与平均的合格率";
            this.label2.Name = "label2";
            this.label2.TabIndex = 4;
            // 
            // PassRateListBox
            // 
            this.PassRateListBox.ItemHeight = 12;
            this.PassRateListBox.Location = new System.Drawing.Point(104, 44);
            this.PassRateListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PassRateListBox.Size = new System.Drawing.Size(100, 160);
            this.PassRateListBox.Name = "PassRateListBox";
            this.PassRateListBox.TabIndex = 5;
            // 
            // AddPassRateLinkLabel
            // 
            this.AddPassRateLinkLabel.AutoSize = true;
            this.AddPassRateLinkLabel.Location = new System.Drawing.Point(212, 46);
            this.AddPassRateLinkLabel.Size = new System.Drawing.Size(65, 12);
            this.AddPassRateLinkLabel.TabStop = true;
            this.AddPassRateLinkLabel.Text = "添加选中格";
            this.AddPassRateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddPassRateLinkLabel_LinkClicked);
            this.AddPassRateLinkLabel.Name = "AddPassRateLinkLabel";
            this.AddPassRateLinkLabel.TabIndex = 6;
            // 
            // RemovePassRateLinkLabel
            // 
            this.RemovePassRateLinkLabel.AutoSize = true;
            this.RemovePassRateLinkLabel.Location = new System.Drawing.Point(212, 70);
            this.RemovePassRateLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.RemovePassRateLinkLabel.TabStop = true;
            this.RemovePassRateLinkLabel.Text = "删除";
            this.RemovePassRateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemovePassRateLinkLabel_LinkClicked);
            this.RemovePassRateLinkLabel.Name = "RemovePassRateLinkLabel";
            this.RemovePassRateLinkLabel.TabIndex = 7;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(148, 216);
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.Text = "保存";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.TabIndex = 8;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(229, 216);
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.Text = "关闭";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.TabIndex = 9;
            // 
            // HglSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.RemovePassRateLinkLabel);
            this.Controls.Add(this.AddPassRateLinkLabel);
            this.Controls.Add(this.PassRateListBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ClearAveragePassRatePositionLinkLabel);
            this.Controls.Add(this.GetAveragePassRatePositionLinkLabel);
            this.Controls.Add(this.AveragePassRatePositionTextBox);
            this.Controls.Add(this.label1);
            this.ClientSize = new System.Drawing.Size(316, 251);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "平均合格率设置";
            this.Shown += new System.EventHandler(this.HglSettingForm_Shown);
            this.Name = "HglSettingForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox AveragePassRatePositionTextBox;
        private System.Windows.Forms.LinkLabel GetAveragePassRatePositionLinkLabel;
        private System.Windows.Forms.LinkLabel ClearAveragePassRatePositionLinkLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox PassRateListBox;
        private System.Windows.Forms.LinkLabel AddPassRateLinkLabel;
        private System.Windows.Forms.LinkLabel RemovePassRateLinkLabel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
