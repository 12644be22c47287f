namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class JianPageRandomEditDialog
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
            this.StartValueTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EndValueTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.MinValueTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MaxValueTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.Text = "合格范围";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // StartValueTextBox
            // 
            this.StartValueTextBox.Location = new System.Drawing.Point(84, 20);
            this.StartValueTextBox.Size = new System.Drawing.Size(90, 21);
            this.StartValueTextBox.Name = "StartValueTextBox";
            this.StartValueTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(182, 24);
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.Text = "~";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // EndValueTextBox
            // 
            this.EndValueTextBox.Location = new System.Drawing.Point(200, 20);
            this.EndValueTextBox.Size = new System.Drawing.Size(90, 21);
            this.EndValueTextBox.Name = "EndValueTextBox";
            this.EndValueTextBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 56);
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.Text = "取值范围";
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            // 
            // MinValueTextBox
            // 
            this.MinValueTextBox.Location = new System.Drawing.Point(84, 52);
            this.MinValueTextBox.Size = new System.Drawing.Size(90, 21);
            this.MinValueTextBox.Name = "MinValueTextBox";
            this.MinValueTextBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(182, 56);
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.Text = "~";
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            // 
            // MaxValueTextBox
            // 
            this.MaxValueTextBox.Location = new System.Drawing.Point(200, 52);
            this.MaxValueTextBox.Size = new System.Drawing.Size(90, 21);
            this.MaxValueTextBox.Name = "MaxValueTextBox";
            this.MaxValueTextBox.TabIndex = 7;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(134, 92);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 8;
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(215, 92);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 9;
            // 
            // JianPageRandomEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.MaxValueTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.MinValueTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.EndValueTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.StartValueTextBox);
            this.Controls.Add(this.label1);
            this.ClientSize = new System.Drawing.Size(310, 130);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "随机数设置";
            this.Name = "JianPageRandomEditDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox StartValueTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox EndValueTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox MinValueTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox MaxValueTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
