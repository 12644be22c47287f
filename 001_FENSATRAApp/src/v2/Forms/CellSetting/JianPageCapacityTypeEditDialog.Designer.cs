namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class JianPageCapacityTypeEditDialog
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
            this.CapacityTypeListBox = new System.Windows.Forms.CheckedListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CapacityTypeListBox
            // 
            this.CapacityTypeListBox.CheckOnClick = true;
            this.CapacityTypeListBox.IntegralHeight = false;
            this.CapacityTypeListBox.Location = new System.Drawing.Point(12, 12);
            this.CapacityTypeListBox.Size = new System.Drawing.Size(260, 200);
            this.CapacityTypeListBox.Name = "CapacityTypeListBox";
            this.CapacityTypeListBox.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(116, 224);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 1;
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(197, 224);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 2;
            // 
            // JianPageCapacityTypeEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CapacityTypeListBox);
            this.ClientSize = new System.Drawing.Size(284, 259);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "选择相关技术参数性能";
            this.Name = "JianPageCapacityTypeEditDialog";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox CapacityTypeListBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
