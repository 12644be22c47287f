namespace FENSATRA.App.v2.Forms.Projects
{
    partial class ManagerDialog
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle localHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle localRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle otherHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle otherRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagerDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.LocalDataGridView = new System.Windows.Forms.DataGridView();
            this.LocalDataGridViewName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalDataGridViewOpen = new System.Windows.Forms.DataGridViewLinkColumn();
            this.LocalDataGridViewDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.OtherProjectPanel = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.OtherProjectGridView = new System.Windows.Forms.DataGridView();
            this.OtherProjectDataGridViewName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OtherProjectDataGridViewOpen = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.GcYunButton = new System.Windows.Forms.Button();
            this.CreateButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalDataGridView)).BeginInit();
            this.OtherProjectPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OtherProjectGridView)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LocalDataGridView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(584, 269);
            this.panel1.TabIndex = 2;
            // 
            // LocalDataGridView
            // 
            this.LocalDataGridView.AllowUserToAddRows = false;
            this.LocalDataGridView.AllowUserToDeleteRows = false;
            this.LocalDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.LocalDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocalDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            localHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            localHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            localHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            localHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            localHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            localHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.LocalDataGridView.ColumnHeadersDefaultCellStyle = localHeaderStyle;
            this.LocalDataGridView.ColumnHeadersHeight = 25;
            this.LocalDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.LocalDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LocalDataGridViewName,
            this.LocalDataGridViewOpen,
            this.LocalDataGridViewDelete});
            this.LocalDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LocalDataGridView.EnableHeadersVisualStyles = false;
            this.LocalDataGridView.Location = new System.Drawing.Point(5, 5);
            this.LocalDataGridView.Name = "LocalDataGridView";
            this.LocalDataGridView.ReadOnly = true;
            this.LocalDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.LocalDataGridView.RowHeadersVisible = false;
            localRowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LocalDataGridView.RowsDefaultCellStyle = localRowsStyle;
            this.LocalDataGridView.RowTemplate.Height = 25;
            this.LocalDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LocalDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LocalDataGridView.Size = new System.Drawing.Size(574, 259);
            this.LocalDataGridView.TabIndex = 1;
            this.LocalDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LocalDataGridView_CellContentClick);
            // 
            // LocalDataGridViewName
            // 
            this.LocalDataGridViewName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LocalDataGridViewName.DataPropertyName = "Name";
            this.LocalDataGridViewName.HeaderText = "名称";
            this.LocalDataGridViewName.Name = "LocalDataGridViewName";
            this.LocalDataGridViewName.ReadOnly = true;
            this.LocalDataGridViewName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // LocalDataGridViewOpen
            // 
            this.LocalDataGridViewOpen.HeaderText = "打开";
            this.LocalDataGridViewOpen.MinimumWidth = 60;
            this.LocalDataGridViewOpen.Name = "LocalDataGridViewOpen";
            this.LocalDataGridViewOpen.ReadOnly = true;
            this.LocalDataGridViewOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridViewOpen.Text = "打开";
            this.LocalDataGridViewOpen.ToolTipText = "打开";
            this.LocalDataGridViewOpen.UseColumnTextForLinkValue = true;
            this.LocalDataGridViewOpen.Width = 60;
            // 
            // LocalDataGridViewDelete
            // 
            this.LocalDataGridViewDelete.HeaderText = "删除";
            this.LocalDataGridViewDelete.MinimumWidth = 60;
            this.LocalDataGridViewDelete.Name = "LocalDataGridViewDelete";
            this.LocalDataGridViewDelete.ReadOnly = true;
            this.LocalDataGridViewDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridViewDelete.Text = "删除";
            this.LocalDataGridViewDelete.ToolTipText = "删除";
            this.LocalDataGridViewDelete.UseColumnTextForLinkValue = true;
            this.LocalDataGridViewDelete.Width = 60;
            // 
            // OtherProjectPanel
            // 
            this.OtherProjectPanel.Controls.Add(this.panel5);
            this.OtherProjectPanel.Controls.Add(this.panel4);
            this.OtherProjectPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.OtherProjectPanel.Location = new System.Drawing.Point(0, 269);
            this.OtherProjectPanel.Name = "OtherProjectPanel";
            this.OtherProjectPanel.Padding = new System.Windows.Forms.Padding(5);
            this.OtherProjectPanel.Size = new System.Drawing.Size(584, 150);
            this.OtherProjectPanel.TabIndex = 7;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.OtherProjectGridView);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(5, 26);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(574, 119);
            this.panel5.TabIndex = 3;
            // 
            // OtherProjectGridView
            // 
            this.OtherProjectGridView.AllowUserToAddRows = false;
            this.OtherProjectGridView.AllowUserToDeleteRows = false;
            this.OtherProjectGridView.BackgroundColor = System.Drawing.Color.White;
            this.OtherProjectGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OtherProjectGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            otherHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            otherHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            otherHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            otherHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            otherHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            otherHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.OtherProjectGridView.ColumnHeadersDefaultCellStyle = otherHeaderStyle;
            this.OtherProjectGridView.ColumnHeadersHeight = 25;
            this.OtherProjectGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OtherProjectGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OtherProjectDataGridViewName,
            this.OtherProjectDataGridViewOpen});
            this.OtherProjectGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OtherProjectGridView.EnableHeadersVisualStyles = false;
            this.OtherProjectGridView.Location = new System.Drawing.Point(0, 0);
            this.OtherProjectGridView.Name = "OtherProjectGridView";
            this.OtherProjectGridView.ReadOnly = true;
            this.OtherProjectGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.OtherProjectGridView.RowHeadersVisible = false;
            otherRowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OtherProjectGridView.RowsDefaultCellStyle = otherRowsStyle;
            this.OtherProjectGridView.RowTemplate.Height = 25;
            this.OtherProjectGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OtherProjectGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OtherProjectGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.OtherProjectGridView.Size = new System.Drawing.Size(574, 119);
            this.OtherProjectGridView.TabIndex = 1;
            this.OtherProjectGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OtherProjectGridView_CellContentClick);
            // 
            // OtherProjectDataGridViewName
            // 
            this.OtherProjectDataGridViewName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OtherProjectDataGridViewName.DataPropertyName = "Name";
            this.OtherProjectDataGridViewName.HeaderText = "名称";
            this.OtherProjectDataGridViewName.Name = "OtherProjectDataGridViewName";
            this.OtherProjectDataGridViewName.ReadOnly = true;
            this.OtherProjectDataGridViewName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // OtherProjectDataGridViewOpen
            // 
            this.OtherProjectDataGridViewOpen.HeaderText = "打开";
            this.OtherProjectDataGridViewOpen.MinimumWidth = 60;
            this.OtherProjectDataGridViewOpen.Name = "OtherProjectDataGridViewOpen";
            this.OtherProjectDataGridViewOpen.ReadOnly = true;
            this.OtherProjectDataGridViewOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OtherProjectDataGridViewOpen.Text = "打开";
            this.OtherProjectDataGridViewOpen.ToolTipText = "打开";
            this.OtherProjectDataGridViewOpen.UseColumnTextForLinkValue = true;
            this.OtherProjectDataGridViewOpen.Width = 60;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(574, 21);
            this.panel4.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "其他位置工程（最近打开）";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.GcYunButton);
            this.panel2.Controls.Add(this.CreateButton);
            this.panel2.Controls.Add(this.ImportButton);
            this.panel2.Controls.Add(this.ExportButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 419);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(584, 42);
            this.panel2.TabIndex = 6;
            // 
            // GcYunButton
            // 
            this.GcYunButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.GcYunButton.Image = ((System.Drawing.Image)(resources.GetObject("GcYunButton.Image")));
            this.GcYunButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GcYunButton.Location = new System.Drawing.Point(3, 2);
            this.GcYunButton.Name = "GcYunButton";
            this.GcYunButton.Size = new System.Drawing.Size(115, 38);
            this.GcYunButton.TabIndex = 11;
            this.GcYunButton.Text = "    打开云盘工程";
            this.GcYunButton.UseVisualStyleBackColor = true;
            this.GcYunButton.Click += new System.EventHandler(this.GcYunButton_Click);
            // 
            // CreateButton
            // 
            this.CreateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateButton.AutoSize = true;
            this.CreateButton.Image = ((System.Drawing.Image)(resources.GetObject("CreateButton.Image")));
            this.CreateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CreateButton.Location = new System.Drawing.Point(279, 2);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(100, 38);
            this.CreateButton.TabIndex = 10;
            this.CreateButton.Text = "   新建工程";
            this.CreateButton.UseVisualStyleBackColor = true;
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // ImportButton
            // 
            this.ImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportButton.AutoSize = true;
            this.ImportButton.Image = ((System.Drawing.Image)(resources.GetObject("ImportButton.Image")));
            this.ImportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ImportButton.Location = new System.Drawing.Point(380, 2);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(100, 38);
            this.ImportButton.TabIndex = 8;
            this.ImportButton.Text = "   导入工程";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // ExportButton
            // 
            this.ExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportButton.AutoSize = true;
            this.ExportButton.Image = ((System.Drawing.Image)(resources.GetObject("ExportButton.Image")));
            this.ExportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExportButton.Location = new System.Drawing.Point(481, 2);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(100, 38);
            this.ExportButton.TabIndex = 7;
            this.ExportButton.Text = "   导出工程";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // ManagerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.OtherProjectPanel);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManagerDialog";
            this.ShowIcon = false;
            this.Text = "工程文件";
            this.Shown += new System.EventHandler(this.ProjectsManagerDialog_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LocalDataGridView)).EndInit();
            this.OtherProjectPanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OtherProjectGridView)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView LocalDataGridView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel OtherProjectPanel;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView OtherProjectGridView;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalDataGridViewName;
        private System.Windows.Forms.DataGridViewLinkColumn LocalDataGridViewOpen;
        private System.Windows.Forms.DataGridViewLinkColumn LocalDataGridViewDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn OtherProjectDataGridViewName;
        private System.Windows.Forms.DataGridViewLinkColumn OtherProjectDataGridViewOpen;
        private System.Windows.Forms.Button CreateButton;
        private System.Windows.Forms.Button GcYunButton;
    }
}
