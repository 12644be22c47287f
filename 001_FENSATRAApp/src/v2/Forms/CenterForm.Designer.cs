namespace FENSATRA.App.v2.Forms
{
	partial class CenterForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.CellPanel = new System.Windows.Forms.Panel();
			this.CellFormPanel = new System.Windows.Forms.Panel();
			this.CellFormLinkToolSplitContainer = new System.Windows.Forms.SplitContainer();
			this.CellLinkSetLabel = new System.Windows.Forms.Label();
			this.CellFormLinkToolSplitContainer2 = new System.Windows.Forms.SplitContainer();
			this.CurrentCellTagNameTextBox = new System.Windows.Forms.TextBox();
			this.CellLinkSetReLinkButton = new System.Windows.Forms.Button();
			this.CellLinkSetClearButton = new System.Windows.Forms.Button();
			this.CellLinkSetClearAllButton = new System.Windows.Forms.Button();
			this.WebBrowser1 = new System.Windows.Forms.WebBrowser();
			this.JianV3SettingContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.JianV3SettingContextMenuStrip_AddPrimaryProject = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_AddCommonProject = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_Separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.JianV3SettingContextMenuStrip_SetCapacity = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_Separator2 = new System.Windows.Forms.ToolStripSeparator();
			this.JianV3SettingContextMenuStrip_SetMinColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_SetCheckColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_SetRecordColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_SetResultColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_SetSampleColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.JianV3SettingContextMenuStrip_Separator3 = new System.Windows.Forms.ToolStripSeparator();
			this.JianV3SettingContextMenuStrip_GetColumnNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.CellPanel.SuspendLayout();
			this.CellFormLinkToolSplitContainer.Panel1.SuspendLayout();
			this.CellFormLinkToolSplitContainer.Panel2.SuspendLayout();
			this.CellFormLinkToolSplitContainer.SuspendLayout();
			this.CellFormLinkToolSplitContainer2.Panel1.SuspendLayout();
			this.CellFormLinkToolSplitContainer2.Panel2.SuspendLayout();
			this.CellFormLinkToolSplitContainer2.SuspendLayout();
			this.JianV3SettingContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// CellPanel
			// 
			this.CellPanel.Controls.Add(this.CellFormPanel);
			this.CellPanel.Controls.Add(this.CellFormLinkToolSplitContainer);
			this.CellPanel.Location = new System.Drawing.Point(12, 12);
			this.CellPanel.Name = "CellPanel";
			this.CellPanel.Size = new System.Drawing.Size(289, 199);
			this.CellPanel.TabIndex = 1;
			this.CellPanel.Visible = false;
			// 
			// CellFormPanel
			// 
			this.CellFormPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CellFormPanel.Location = new System.Drawing.Point(0, 0);
			this.CellFormPanel.Name = "CellFormPanel";
			this.CellFormPanel.Padding = new System.Windows.Forms.Padding(10, 5, 10, 0);
			this.CellFormPanel.Size = new System.Drawing.Size(289, 175);
			this.CellFormPanel.TabIndex = 16;
			// 
			// CellFormLinkToolSplitContainer
			// 
			this.CellFormLinkToolSplitContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.CellFormLinkToolSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.CellFormLinkToolSplitContainer.IsSplitterFixed = true;
			this.CellFormLinkToolSplitContainer.Location = new System.Drawing.Point(0, 175);
			this.CellFormLinkToolSplitContainer.Name = "CellFormLinkToolSplitContainer";
			// 
			// CellFormLinkToolSplitContainer.Panel1
			// 
			this.CellFormLinkToolSplitContainer.Panel1.Controls.Add(this.CellLinkSetLabel);
			// 
			// CellFormLinkToolSplitContainer.Panel2
			// 
			this.CellFormLinkToolSplitContainer.Panel2.Controls.Add(this.CellFormLinkToolSplitContainer2);
			this.CellFormLinkToolSplitContainer.Size = new System.Drawing.Size(289, 24);
			this.CellFormLinkToolSplitContainer.SplitterDistance = 35;
			this.CellFormLinkToolSplitContainer.TabIndex = 15;
			// 
			// CellLinkSetLabel
			// 
			this.CellLinkSetLabel.AutoSize = true;
			this.CellLinkSetLabel.Location = new System.Drawing.Point(5, 3);
			this.CellLinkSetLabel.Name = "CellLinkSetLabel";
			this.CellLinkSetLabel.Size = new System.Drawing.Size(29, 12);
			this.CellLinkSetLabel.TabIndex = 24;
			this.CellLinkSetLabel.Text = "链接";
			// 
			// CellFormLinkToolSplitContainer2
			// 
			this.CellFormLinkToolSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CellFormLinkToolSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.CellFormLinkToolSplitContainer2.Location = new System.Drawing.Point(0, 0);
			this.CellFormLinkToolSplitContainer2.Name = "CellFormLinkToolSplitContainer2";
			// 
			// CellFormLinkToolSplitContainer2.Panel1
			// 
			this.CellFormLinkToolSplitContainer2.Panel1.Controls.Add(this.CurrentCellTagNameTextBox);
			// 
			// CellFormLinkToolSplitContainer2.Panel2
			// 
			this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetReLinkButton);
			this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetClearButton);
			this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetClearAllButton);
			this.CellFormLinkToolSplitContainer2.Size = new System.Drawing.Size(250, 24);
			this.CellFormLinkToolSplitContainer2.SplitterDistance = 27;
			this.CellFormLinkToolSplitContainer2.TabIndex = 0;
			// 
			// CurrentCellTagNameTextBox
			// 
			this.CurrentCellTagNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CurrentCellTagNameTextBox.Location = new System.Drawing.Point(0, 0);
			this.CurrentCellTagNameTextBox.Name = "CurrentCellTagNameTextBox";
			this.CurrentCellTagNameTextBox.ReadOnly = true;
			this.CurrentCellTagNameTextBox.Size = new System.Drawing.Size(27, 21);
			this.CurrentCellTagNameTextBox.TabIndex = 22;
			// 
			// CellLinkSetReLinkButton
			// 
			this.CellLinkSetReLinkButton.AutoSize = true;
			this.CellLinkSetReLinkButton.Location = new System.Drawing.Point(2, 0);
			this.CellLinkSetReLinkButton.Name = "CellLinkSetReLinkButton";
			this.CellLinkSetReLinkButton.Size = new System.Drawing.Size(63, 23);
			this.CellLinkSetReLinkButton.TabIndex = 25;
			this.CellLinkSetReLinkButton.Text = "设置链接";
			this.CellLinkSetReLinkButton.UseVisualStyleBackColor = true;
			this.CellLinkSetReLinkButton.Click += new System.EventHandler(this.CellLinkSetReLinkButton_Click);
			// 
			// CellLinkSetClearButton
			// 
			this.CellLinkSetClearButton.AutoSize = true;
			this.CellLinkSetClearButton.Location = new System.Drawing.Point(65, 0);
			this.CellLinkSetClearButton.Name = "CellLinkSetClearButton";
			this.CellLinkSetClearButton.Size = new System.Drawing.Size(65, 23);
			this.CellLinkSetClearButton.TabIndex = 26;
			this.CellLinkSetClearButton.Text = "清除链接";
			this.CellLinkSetClearButton.UseVisualStyleBackColor = true;
			this.CellLinkSetClearButton.Click += new System.EventHandler(this.CellLinkSetClearButton_Click);
			// 
			// CellLinkSetClearAllButton
			// 
			this.CellLinkSetClearAllButton.AutoSize = true;
			this.CellLinkSetClearAllButton.Location = new System.Drawing.Point(129, 0);
			this.CellLinkSetClearAllButton.Name = "CellLinkSetClearAllButton";
			this.CellLinkSetClearAllButton.Size = new System.Drawing.Size(87, 23);
			this.CellLinkSetClearAllButton.TabIndex = 27;
			this.CellLinkSetClearAllButton.Text = "清除所有链接";
			this.CellLinkSetClearAllButton.UseVisualStyleBackColor = true;
			this.CellLinkSetClearAllButton.Click += new System.EventHandler(this.CellLinkSetClearAllButton_Click);
			// 
			// WebBrowser1
			// 
			this.WebBrowser1.Location = new System.Drawing.Point(307, 12);
			this.WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.WebBrowser1.Name = "WebBrowser1";
			this.WebBrowser1.Size = new System.Drawing.Size(148, 80);
			this.WebBrowser1.TabIndex = 3;
			// 
			// JianV3SettingContextMenuStrip
			// 
			this.JianV3SettingContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.JianV3SettingContextMenuStrip_AddPrimaryProject,
			this.JianV3SettingContextMenuStrip_AddCommonProject,
			this.JianV3SettingContextMenuStrip_Separator1,
			this.JianV3SettingContextMenuStrip_SetCapacity,
			this.JianV3SettingContextMenuStrip_Separator2,
			this.JianV3SettingContextMenuStrip_SetMinColumn,
			this.JianV3SettingContextMenuStrip_SetCheckColumn,
			this.JianV3SettingContextMenuStrip_SetRecordColumn,
			this.JianV3SettingContextMenuStrip_SetResultColumn,
			this.JianV3SettingContextMenuStrip_SetSampleColumn,
			this.JianV3SettingContextMenuStrip_Separator3,
			this.JianV3SettingContextMenuStrip_GetColumnNumber});
			this.JianV3SettingContextMenuStrip.Name = "JianV3SettingContextMenuStrip";
			this.JianV3SettingContextMenuStrip.Size = new System.Drawing.Size(161, 220);
			// 
			// JianV3SettingContextMenuStrip_AddPrimaryProject
			// 
			this.JianV3SettingContextMenuStrip_AddPrimaryProject.Name = "JianV3SettingContextMenuStrip_AddPrimaryProject";
			this.JianV3SettingContextMenuStrip_AddPrimaryProject.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_AddPrimaryProject.Text = "添加为主控项目";
			this.JianV3SettingContextMenuStrip_AddPrimaryProject.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_AddPrimaryProject_Click);
			// 
			// JianV3SettingContextMenuStrip_AddCommonProject
			// 
			this.JianV3SettingContextMenuStrip_AddCommonProject.Name = "JianV3SettingContextMenuStrip_AddCommonProject";
			this.JianV3SettingContextMenuStrip_AddCommonProject.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_AddCommonProject.Text = "添加为一般项目";
			this.JianV3SettingContextMenuStrip_AddCommonProject.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_AddCommonProject_Click);
			// 
			// JianV3SettingContextMenuStrip_Separator1
			// 
			this.JianV3SettingContextMenuStrip_Separator1.Name = "JianV3SettingContextMenuStrip_Separator1";
			this.JianV3SettingContextMenuStrip_Separator1.Size = new System.Drawing.Size(157, 6);
			// 
			// JianV3SettingContextMenuStrip_SetCapacity
			// 
			this.JianV3SettingContextMenuStrip_SetCapacity.Name = "JianV3SettingContextMenuStrip_SetCapacity";
			this.JianV3SettingContextMenuStrip_SetCapacity.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_SetCapacity.Text = "设为容量坐标";
			this.JianV3SettingContextMenuStrip_SetCapacity.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_SetCapacity_Click);
			// 
			// JianV3SettingContextMenuStrip_Separator2
			// 
			this.JianV3SettingContextMenuStrip_Separator2.Name = "JianV3SettingContextMenuStrip_Separator2";
			this.JianV3SettingContextMenuStrip_Separator2.Size = new System.Drawing.Size(157, 6);
			// 
			// JianV3SettingContextMenuStrip_SetMinColumn
			// 
			this.JianV3SettingContextMenuStrip_SetMinColumn.Name = "JianV3SettingContextMenuStrip_SetMinColumn";
			this.JianV3SettingContextMenuStrip_SetMinColumn.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_SetMinColumn.Text = "设为最小列";
			this.JianV3SettingContextMenuStrip_SetMinColumn.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_SetMinColumn_Click);
			// 
			// JianV3SettingContextMenuStrip_SetCheckColumn
			// 
			this.JianV3SettingContextMenuStrip_SetCheckColumn.Name = "JianV3SettingContextMenuStrip_SetCheckColumn";
			this.JianV3SettingContextMenuStrip_SetCheckColumn.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_SetCheckColumn.Text = "设为实际列";
			this.JianV3SettingContextMenuStrip_SetCheckColumn.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_SetCheckColumn_Click);
			// 
			// JianV3SettingContextMenuStrip_SetRecordColumn
			// 
			this.JianV3SettingContextMenuStrip_SetRecordColumn.Name = "JianV3SettingContextMenuStrip_SetRecordColumn";
			this.JianV3SettingContextMenuStrip_SetRecordColumn.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_SetRecordColumn.Text = "设为记录列";
			this.JianV3SettingContextMenuStrip_SetRecordColumn.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_SetRecordColumn_Click);
			// 
			// JianV3SettingContextMenuStrip_SetResultColumn
			// 
			this.JianV3SettingContextMenuStrip_SetResultColumn.Name = "JianV3SettingContextMenuStrip_SetResultColumn";
			this.JianV3SettingContextMenuStrip_SetResultColumn.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_SetResultColumn.Text = "设为结果列";
			this.JianV3SettingContextMenuStrip_SetResultColumn.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_SetResultColumn_Click);
			// 
			// JianV3SettingContextMenuStrip_SetSampleColumn
			// 
			this.JianV3SettingContextMenuStrip_SetSampleColumn.Name = "JianV3SettingContextMenuStrip_SetSampleColumn";
			this.JianV3SettingContextMenuStrip_SetSampleColumn.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_SetSampleColumn.Text = "设为样本列";
			this.JianV3SettingContextMenuStrip_SetSampleColumn.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_SetSampleColumn_Click);
			// 
			// JianV3SettingContextMenuStrip_Separator3
			// 
			this.JianV3SettingContextMenuStrip_Separator3.Name = "JianV3SettingContextMenuStrip_Separator3";
			this.JianV3SettingContextMenuStrip_Separator3.Size = new System.Drawing.Size(157, 6);
			// 
			// JianV3SettingContextMenuStrip_GetColumnNumber
			// 
			this.JianV3SettingContextMenuStrip_GetColumnNumber.Name = "JianV3SettingContextMenuStrip_GetColumnNumber";
			this.JianV3SettingContextMenuStrip_GetColumnNumber.Size = new System.Drawing.Size(160, 22);
			this.JianV3SettingContextMenuStrip_GetColumnNumber.Text = "提取本列为编号";
			this.JianV3SettingContextMenuStrip_GetColumnNumber.Click += new System.EventHandler(this.JianV3SettingContextMenuStrip_GetColumnNumber_Click);
			// 
			// CenterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = global::FENSATRA.App.Properties.Resources.logo;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size(486, 388);
			this.Controls.Add(this.WebBrowser1);
			this.Controls.Add(this.CellPanel);
			this.DoubleBuffered = true;
			this.Name = "CenterForm";
			this.Text = "CenterForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CenterForm_FormClosing);
			this.Shown += new System.EventHandler(this.CenterForm_Shown);
			this.CellPanel.ResumeLayout(false);
			this.CellFormLinkToolSplitContainer.Panel1.ResumeLayout(false);
			this.CellFormLinkToolSplitContainer.Panel1.PerformLayout();
			this.CellFormLinkToolSplitContainer.Panel2.ResumeLayout(false);
			this.CellFormLinkToolSplitContainer.ResumeLayout(false);
			this.CellFormLinkToolSplitContainer2.Panel1.ResumeLayout(false);
			this.CellFormLinkToolSplitContainer2.Panel1.PerformLayout();
			this.CellFormLinkToolSplitContainer2.Panel2.ResumeLayout(false);
			this.CellFormLinkToolSplitContainer2.Panel2.PerformLayout();
			this.CellFormLinkToolSplitContainer2.ResumeLayout(false);
			this.JianV3SettingContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel CellPanel;
		private System.Windows.Forms.Panel CellFormPanel;
		private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer;
		private System.Windows.Forms.Label CellLinkSetLabel;
		private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer2;
		private System.Windows.Forms.TextBox CurrentCellTagNameTextBox;
		private System.Windows.Forms.Button CellLinkSetReLinkButton;
		private System.Windows.Forms.Button CellLinkSetClearButton;
		private System.Windows.Forms.Button CellLinkSetClearAllButton;
		private System.Windows.Forms.WebBrowser WebBrowser1;
		private System.Windows.Forms.ContextMenuStrip JianV3SettingContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_AddPrimaryProject;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_AddCommonProject;
		private System.Windows.Forms.ToolStripSeparator JianV3SettingContextMenuStrip_Separator1;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_SetCapacity;
		private System.Windows.Forms.ToolStripSeparator JianV3SettingContextMenuStrip_Separator2;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_SetMinColumn;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_SetCheckColumn;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_SetRecordColumn;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_SetResultColumn;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_SetSampleColumn;
		private System.Windows.Forms.ToolStripSeparator JianV3SettingContextMenuStrip_Separator3;
		private System.Windows.Forms.ToolStripMenuItem JianV3SettingContextMenuStrip_GetColumnNumber;
	}
}
