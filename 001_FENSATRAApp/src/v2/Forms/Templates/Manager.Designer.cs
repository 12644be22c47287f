namespace FENSATRA.App.v2.Forms.Templates
{
    partial class Manager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Manager));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Panel21 = new System.Windows.Forms.Panel();
            this.ImportButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.OpenOtherButton = new System.Windows.Forms.Button();
            this.Panel22 = new System.Windows.Forms.Panel();
            this.MbDataGridView = new System.Windows.Forms.DataGridView();
            this.OnlineRefreshLinkLabel = new System.Windows.Forms.LinkLabel();
            this.MbDataGridViewProvince = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MbDataGridViewProfession = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MbDataGridViewDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Panel21.SuspendLayout();
            this.Panel22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MbDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel21
            // 
            this.Panel21.Controls.Add(this.ImportButton);
            this.Panel21.Controls.Add(this.ExportButton);
            this.Panel21.Controls.Add(this.OpenOtherButton);
            this.Panel21.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel21.Location = new System.Drawing.Point(0, 319);
            this.Panel21.Name = "Panel21";
            this.Panel21.Size = new System.Drawing.Size(584, 42);
            this.Panel21.TabIndex = 1;
            // 
            // ImportButton
            // 
            this.ImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportButton.AutoSize = true;
            this.ImportButton.Image = ((System.Drawing.Image)(resources.GetObject("ImportButton.Image")));
            this.ImportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ImportButton.Location = new System.Drawing.Point(369, 2);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(105, 38);
            this.ImportButton.TabIndex = 19;
            this.ImportButton.Text = "   导入模板库";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // ExportButton
            // 
            this.ExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportButton.AutoSize = true;
            this.ExportButton.Image = ((System.Drawing.Image)(resources.GetObject("ExportButton.Image")));
            this.ExportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExportButton.Location = new System.Drawing.Point(475, 2);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(105, 38);
            this.ExportButton.TabIndex = 18;
            this.ExportButton.Text = "   导出模板库";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // OpenOtherButton
            // 
            this.OpenOtherButton.AutoSize = true;
            this.OpenOtherButton.Location = new System.Drawing.Point(4, 2);
            this.OpenOtherButton.Name = "OpenOtherButton";
            this.OpenOtherButton.Size = new System.Drawing.Size(80, 38);
            this.OpenOtherButton.TabIndex = 17;
            this.OpenOtherButton.Text = "更多模板";
            this.OpenOtherButton.UseVisualStyleBackColor = true;
            this.OpenOtherButton.Click += new System.EventHandler(this.OpenOtherButton_Click);
            // 
            // Panel22
            // 
            this.Panel22.Controls.Add(this.MbDataGridView);
            this.Panel22.Controls.Add(this.OnlineRefreshLinkLabel);
            this.Panel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel22.Location = new System.Drawing.Point(0, 0);
            this.Panel22.Name = "Panel22";
            this.Panel22.Padding = new System.Windows.Forms.Padding(5);
            this.Panel22.Size = new System.Drawing.Size(584, 319);
            this.Panel22.TabIndex = 2;
            // 
            // MbDataGridView
            // 
            this.MbDataGridView.AllowUserToAddRows = false;
            this.MbDataGridView.AllowUserToDeleteRows = false;
            this.MbDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.MbDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MbDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.MbDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.MbDataGridView.ColumnHeadersHeight = 25;
            this.MbDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MbDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MbDataGridViewProvince,
            this.MbDataGridViewProfession,
            this.MbDataGridViewDelete});
            this.MbDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MbDataGridView.EnableHeadersVisualStyles = false;
            this.MbDataGridView.Location = new System.Drawing.Point(5, 5);
            this.MbDataGridView.Name = "MbDataGridView";
            this.MbDataGridView.ReadOnly = true;
            this.MbDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MbDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.MbDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.MbDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.MbDataGridView.RowTemplate.Height = 25;
            this.MbDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MbDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MbDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MbDataGridView.Size = new System.Drawing.Size(574, 309);
            this.MbDataGridView.TabIndex = 1;
            this.MbDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MbDataGridView_CellContentClick);
            // 
            // OnlineRefreshLinkLabel
            // 
            this.OnlineRefreshLinkLabel.AutoSize = true;
            this.OnlineRefreshLinkLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OnlineRefreshLinkLabel.Location = new System.Drawing.Point(357, 147);
            this.OnlineRefreshLinkLabel.Name = "OnlineRefreshLinkLabel";
            this.OnlineRefreshLinkLabel.Size = new System.Drawing.Size(65, 20);
            this.OnlineRefreshLinkLabel.TabIndex = 3;
            this.OnlineRefreshLinkLabel.TabStop = true;
            this.OnlineRefreshLinkLabel.Text = "重新刷新";
            this.OnlineRefreshLinkLabel.Visible = false;
            // 
            // MbDataGridViewProvince
            // 
            this.MbDataGridViewProvince.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MbDataGridViewProvince.DataPropertyName = "ProvinceName";
            this.MbDataGridViewProvince.HeaderText = "省份";
            this.MbDataGridViewProvince.Name = "MbDataGridViewProvince";
            this.MbDataGridViewProvince.ReadOnly = true;
            // 
            // MbDataGridViewProfession
            // 
            this.MbDataGridViewProfession.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MbDataGridViewProfession.DataPropertyName = "ProfessionName";
            this.MbDataGridViewProfession.HeaderText = "专业";
            this.MbDataGridViewProfession.Name = "MbDataGridViewProfession";
            this.MbDataGridViewProfession.ReadOnly = true;
            // 
            // MbDataGridViewDelete
            // 
            this.MbDataGridViewDelete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.MbDataGridViewDelete.FillWeight = 50F;
            this.MbDataGridViewDelete.HeaderText = "删除";
            this.MbDataGridViewDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.MbDataGridViewDelete.Name = "MbDataGridViewDelete";
            this.MbDataGridViewDelete.ReadOnly = true;
            this.MbDataGridViewDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MbDataGridViewDelete.Text = "删除";
            this.MbDataGridViewDelete.ToolTipText = "删除模板";
            this.MbDataGridViewDelete.UseColumnTextForLinkValue = true;
            this.MbDataGridViewDelete.Width = 60;
            // 
            // Manager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.Panel22);
            this.Controls.Add(this.Panel21);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Manager";
            this.ShowIcon = false;
            this.Text = "模板管理";
            this.Shown += new System.EventHandler(this.Manager_Shown);
            this.Panel21.ResumeLayout(false);
            this.Panel21.PerformLayout();
            this.Panel22.ResumeLayout(false);
            this.Panel22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MbDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel Panel21;
        private System.Windows.Forms.Panel Panel22;
        private System.Windows.Forms.DataGridView MbDataGridView;
        private System.Windows.Forms.LinkLabel OnlineRefreshLinkLabel;
        private System.Windows.Forms.Button OpenOtherButton;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn MbDataGridViewProvince;
        private System.Windows.Forms.DataGridViewTextBoxColumn MbDataGridViewProfession;
        private System.Windows.Forms.DataGridViewLinkColumn MbDataGridViewDelete;
    }
}
