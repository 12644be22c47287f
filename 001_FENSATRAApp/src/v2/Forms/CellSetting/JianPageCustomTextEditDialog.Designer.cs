namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class JianPageCustomTextEditDialog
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
            this.PassTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.NoPassTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.Text = "合格文本（每行一条）";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // PassTextBox
            // 
            this.PassTextBox.AcceptsReturn = true;
            this.PassTextBox.Multiline = true;
            this.PassTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.PassTextBox.Location = new System.Drawing.Point(12, 30);
            this.PassTextBox.Size = new System.Drawing.Size(200, 200);
            this.PassTextBox.Name = "PassTextBox";
            this.PassTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 12);
            this.label2.Size = new System.Drawing.Size(125, 12);
            this.label2.Text = "不合格文本（每行一条）";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // NoPassTextBox
            // 
            this.NoPassTextBox.AcceptsReturn = true;
            this.NoPassTextBox.Multiline = true;
            this.NoPassTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NoPassTextBox.Location = new System.Drawing.Point(224, 30);
            this.NoPassTextBox.Size = new System.Drawing.Size(200, 200);
            this.NoPassTextBox.Name = "NoPassTextBox";
            this.NoPassTextBox.TabIndex = 3;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(268, 242);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 4;
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(349, 242);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 5;
            // 
            // JianPageCustomTextEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.NoPassTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PassTextBox);
            this.Controls.Add(this.label1);
            this.ClientSize = new System.Drawing.Size(436, 277);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "设置自定义文本";
            this.Name = "JianPageCustomTextEditDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox PassTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox NoPassTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
