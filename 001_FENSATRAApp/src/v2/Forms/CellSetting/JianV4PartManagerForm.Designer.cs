namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class JianV4PartManagerForm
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
            this.PartGridView = new System.Windows.Forms.DataGridView();
            this.PartGridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PartGridView_Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(245, 12);
            this.label1.Text = "名称为空的一行是默认部位；按 Delete 删除选中行";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // PartGridView
            // 
            this.PartGridView.AllowUserToResizeRows = false;
            this.PartGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PartGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PartGridView_Name,
            this.PartGridView_Unit});
            this.PartGridView.Location = new System.Drawing.Point(12, 32);
            this.PartGridView.Size = new System.Drawing.Size(360, 220);
            this.PartGridView.RowTemplate.Height = 23;
            this.PartGridView.Name = "PartGridView";
            this.PartGridView.TabIndex = 1;
            // 
            // PartGridView_Name
            // 
            this.PartGridView_Name.HeaderText = "部位";
            this.PartGridView_Name.Width = 180;
            this.PartGridView_Name.Name = "PartGridView_Name";
            // 
            // PartGridView_Unit
            // 
            this.PartGridView_Unit.HeaderText = "单位";
            this.PartGridView_Unit.Width = 120;
            this.PartGridView_Unit.Name = "PartGridView_Unit";
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(216, 264);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 2;
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(297, 264);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 3;
            // 
            // JianV4PartManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.PartGridView);
            this.Controls.Add(this.label1);
            this.ClientSize = new System.Drawing.Size(384, 299);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "部位管理";
            this.Name = "JianV4PartManagerForm";
            ((System.ComponentModel.ISupportInitialize)(this.PartGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView PartGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartGridView_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartGridView_Unit;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
