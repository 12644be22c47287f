namespace FENSATRA.App.v2.Forms.ProjectExamples {
  partial class RelationEditorForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      this.panel3 = new System.Windows.Forms.Panel();
      this.EditPanel = new System.Windows.Forms.Panel();
      this.panel11 = new System.Windows.Forms.Panel();
      this.GridView = new System.Windows.Forms.DataGridView();
      this.panel12 = new System.Windows.Forms.Panel();
      this.SaveButton = new System.Windows.Forms.Button();
      this.panel10 = new System.Windows.Forms.Panel();
      this.MainTableNameLabel = new System.Windows.Forms.Label();
      this.GridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.GridView_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.GridView_MinusDate = new System.Windows.Forms.DataGridViewButtonColumn();
      this.GridView_PlusDate = new System.Windows.Forms.DataGridViewButtonColumn();
      this.GridView_Up = new System.Windows.Forms.DataGridViewButtonColumn();
      this.GridView_Down = new System.Windows.Forms.DataGridViewButtonColumn();
      this.GridView_Delete = new System.Windows.Forms.DataGridViewButtonColumn();
      this.panel3.SuspendLayout();
      this.EditPanel.SuspendLayout();
      this.panel11.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
      this.panel12.SuspendLayout();
      this.panel10.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.EditPanel);
      this.panel3.Controls.Add(this.panel10);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(3, 3);
      this.panel3.Name = "panel3";
      this.panel3.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.panel3.Size = new System.Drawing.Size(678, 355);
      this.panel3.TabIndex = 3;
      // 
      // EditPanel
      // 
      this.EditPanel.Controls.Add(this.panel11);
      this.EditPanel.Controls.Add(this.panel12);
      this.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.EditPanel.Location = new System.Drawing.Point(5, 25);
      this.EditPanel.Name = "EditPanel";
      this.EditPanel.Size = new System.Drawing.Size(673, 330);
      this.EditPanel.TabIndex = 7;
      // 
      // panel11
      // 
      this.panel11.Controls.Add(this.GridView);
      this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel11.Location = new System.Drawing.Point(0, 0);
      this.panel11.Name = "panel11";
      this.panel11.Size = new System.Drawing.Size(673, 300);
      this.panel11.TabIndex = 3;
      // 
      // GridView
      // 
      this.GridView.AllowUserToAddRows = false;
      this.GridView.AllowUserToDeleteRows = false;
      this.GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.GridView.BackgroundColor = System.Drawing.Color.White;
      this.GridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.GridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView_Name,
            this.GridView_Date,
            this.GridView_MinusDate,
            this.GridView_PlusDate,
            this.GridView_Up,
            this.GridView_Down,
            this.GridView_Delete});
      gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
      gridCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
      gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
      gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.GridView.DefaultCellStyle = gridCellStyle;
      this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this.GridView.Location = new System.Drawing.Point(0, 0);
      this.GridView.MultiSelect = false;
      this.GridView.Name = "GridView";
      this.GridView.RowHeadersVisible = false;
      this.GridView.RowTemplate.Height = 23;
      this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.GridView.Size = new System.Drawing.Size(673, 300);
      this.GridView.TabIndex = 0;
      this.GridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_CellClick);
      this.GridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_CellContentClick);
      this.GridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridView_CellFormatting);
      this.GridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.GridView_CellPainting);
      // 
      // panel12
      // 
      this.panel12.Controls.Add(this.SaveButton);
      this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel12.Location = new System.Drawing.Point(0, 300);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(673, 30);
      this.panel12.TabIndex = 4;
      // 
      // SaveButton
      // 
      this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.SaveButton.AutoSize = true;
      this.SaveButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
      this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.SaveButton.ForeColor = System.Drawing.Color.White;
      this.SaveButton.Location = new System.Drawing.Point(597, 3);
      this.SaveButton.Name = "SaveButton";
      this.SaveButton.Size = new System.Drawing.Size(75, 23);
      this.SaveButton.TabIndex = 2;
      this.SaveButton.Text = "保存";
      this.SaveButton.UseVisualStyleBackColor = false;
      this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
      // 
      // panel10
      // 
      this.panel10.Controls.Add(this.MainTableNameLabel);
      this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel10.Location = new System.Drawing.Point(5, 0);
      this.panel10.Name = "panel10";
      this.panel10.Size = new System.Drawing.Size(673, 25);
      this.panel10.TabIndex = 5;
      // 
      // MainTableNameLabel
      // 
      this.MainTableNameLabel.AutoSize = true;
      this.MainTableNameLabel.Location = new System.Drawing.Point(4, 7);
      this.MainTableNameLabel.Name = "MainTableNameLabel";
      this.MainTableNameLabel.Size = new System.Drawing.Size(113, 12);
      this.MainTableNameLabel.TabIndex = 0;
      this.MainTableNameLabel.Text = "《示例》的关联表格";
      // 
      // GridView_Name
      // 
      this.GridView_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.GridView_Name.DataPropertyName = "Name";
      this.GridView_Name.FillWeight = 150F;
      this.GridView_Name.HeaderText = "表格名称";
      this.GridView_Name.Name = "GridView_Name";
      this.GridView_Name.ReadOnly = true;
      // 
      // GridView_Date
      // 
      this.GridView_Date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.GridView_Date.FillWeight = 1F;
      this.GridView_Date.HeaderText = "验收日期";
      this.GridView_Date.MinimumWidth = 90;
      this.GridView_Date.Name = "GridView_Date";
      this.GridView_Date.ReadOnly = true;
      this.GridView_Date.Width = 90;
      // 
      // GridView_MinusDate
      // 
      this.GridView_MinusDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.GridView_MinusDate.HeaderText = "";
      this.GridView_MinusDate.MinimumWidth = 26;
      this.GridView_MinusDate.Name = "GridView_MinusDate";
      this.GridView_MinusDate.Text = "-";
      this.GridView_MinusDate.UseColumnTextForButtonValue = true;
      this.GridView_MinusDate.Width = 26;
      // 
      // GridView_PlusDate
      // 
      this.GridView_PlusDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.GridView_PlusDate.HeaderText = "";
      this.GridView_PlusDate.MinimumWidth = 26;
      this.GridView_PlusDate.Name = "GridView_PlusDate";
      this.GridView_PlusDate.Text = "+";
      this.GridView_PlusDate.UseColumnTextForButtonValue = true;
      this.GridView_PlusDate.Width = 26;
      // 
      // GridView_Up
      // 
      this.GridView_Up.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.GridView_Up.HeaderText = "";
      this.GridView_Up.MinimumWidth = 40;
      this.GridView_Up.Name = "GridView_Up";
      this.GridView_Up.Text = "上移";
      this.GridView_Up.ToolTipText = "上移";
      this.GridView_Up.UseColumnTextForButtonValue = true;
      this.GridView_Up.Width = 40;
      // 
      // GridView_Down
      // 
      this.GridView_Down.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.GridView_Down.HeaderText = "";
      this.GridView_Down.MinimumWidth = 40;
      this.GridView_Down.Name = "GridView_Down";
      this.GridView_Down.Text = "下移";
      this.GridView_Down.ToolTipText = "下移";
      this.GridView_Down.UseColumnTextForButtonValue = true;
      this.GridView_Down.Width = 40;
      // 
      // GridView_Delete
      // 
      this.GridView_Delete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.GridView_Delete.HeaderText = "";
      this.GridView_Delete.MinimumWidth = 40;
      this.GridView_Delete.Name = "GridView_Delete";
      this.GridView_Delete.Text = "移除";
      this.GridView_Delete.ToolTipText = "移除";
      this.GridView_Delete.UseColumnTextForButtonValue = true;
      this.GridView_Delete.Width = 40;
      // 
      // RelationEditorForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(684, 361);
      this.Controls.Add(this.panel3);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RelationEditorForm";
      this.Padding = new System.Windows.Forms.Padding(3);
      this.ShowIcon = false;
      this.Text = "编辑关联";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RelationEditorForm_FormClosing);
      this.panel3.ResumeLayout(false);
      this.EditPanel.ResumeLayout(false);
      this.panel11.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
      this.panel12.ResumeLayout(false);
      this.panel12.PerformLayout();
      this.panel10.ResumeLayout(false);
      this.panel10.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel EditPanel;
    private System.Windows.Forms.Panel panel11;
    private System.Windows.Forms.DataGridView GridView;
    private System.Windows.Forms.Panel panel12;
    private System.Windows.Forms.Button SaveButton;
    private System.Windows.Forms.Panel panel10;
    private System.Windows.Forms.Label MainTableNameLabel;
    private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Name;
    private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Date;
    private System.Windows.Forms.DataGridViewButtonColumn GridView_MinusDate;
    private System.Windows.Forms.DataGridViewButtonColumn GridView_PlusDate;
    private System.Windows.Forms.DataGridViewButtonColumn GridView_Up;
    private System.Windows.Forms.DataGridViewButtonColumn GridView_Down;
    private System.Windows.Forms.DataGridViewButtonColumn GridView_Delete;
  }
}
