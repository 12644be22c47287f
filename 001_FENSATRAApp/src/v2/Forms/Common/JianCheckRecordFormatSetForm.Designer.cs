namespace FENSATRA.App.v2.Forms.Common
{
    partial class JianCheckRecordFormatSetForm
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
            this.FormatTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FormatLinkLabel1 = new System.Windows.Forms.LinkLabel();
            this.FormatLinkLabel2 = new System.Windows.Forms.LinkLabel();
            this.FormatLinkLabel3 = new System.Windows.Forms.LinkLabel();
            this.FormatLinkLabel4 = new System.Windows.Forms.LinkLabel();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.Text = "检查记录格式";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // FormatTextBox
            // 
            this.FormatTextBox.Multiline = true;
            this.FormatTextBox.Location = new System.Drawing.Point(12, 30);
            this.FormatTextBox.Size = new System.Drawing.Size(400, 60);
            this.FormatTextBox.Name = "FormatTextBox";
            this.FormatTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 100);
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.Text = "插入格式符";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // FormatLinkLabel1
            // 
            this.FormatLinkLabel1.AutoSize = true;
            this.FormatLinkLabel1.Location = new System.Drawing.Point(90, 100);
            this.FormatLinkLabel1.Size = new System.Drawing.Size(60, 12);
            this.FormatLinkLabel1.TabStop = true;
            this.FormatLinkLabel1.Text = "{总数}";
            this.FormatLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FormatLinkLabel_LinkClicked);
            this.FormatLinkLabel1.Name = "FormatLinkLabel1";
            this.FormatLinkLabel1.TabIndex = 3;
            // 
            // FormatLinkLabel2
            // 
            this.FormatLinkLabel2.AutoSize = true;
            this.FormatLinkLabel2.Location = new System.Drawing.Point(166, 100);
            this.FormatLinkLabel2.Size = new System.Drawing.Size(60, 12);
            this.FormatLinkLabel2.TabStop = true;
            this.FormatLinkLabel2.Text = "{合格数}";
            this.FormatLinkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FormatLinkLabel_LinkClicked);
            this.FormatLinkLabel2.Name = "FormatLinkLabel2";
            this.FormatLinkLabel2.TabIndex = 4;
            // 
            // FormatLinkLabel3
            // 
            this.FormatLinkLabel3.AutoSize = true;
            this.FormatLinkLabel3.Location = new System.Drawing.Point(242, 100);
            this.FormatLinkLabel3.Size = new System.Drawing.Size(60, 12);
            this.FormatLinkLabel3.TabStop = true;
            this.FormatLinkLabel3.Text = "{不合格数}";
            this.FormatLinkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FormatLinkLabel_LinkClicked);
            this.FormatLinkLabel3.Name = "FormatLinkLabel3";
            this.FormatLinkLabel3.TabIndex = 5;
            // 
            // FormatLinkLabel4
            // 
            this.FormatLinkLabel4.AutoSize = true;
            this.FormatLinkLabel4.Location = new System.Drawing.Point(318, 100);
            this.FormatLinkLabel4.Size = new System.Drawing.Size(60, 12);
            this.FormatLinkLabel4.TabStop = true;
            this.FormatLinkLabel4.Text = "{合格率}";
            this.FormatLinkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FormatLinkLabel_LinkClicked);
            this.FormatLinkLabel4.Name = "FormatLinkLabel4";
            this.FormatLinkLabel4.TabIndex = 6;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(256, 126);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 7;
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(337, 126);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 8;
            // 
            // JianCheckRecordFormatSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.FormatLinkLabel4);
            this.Controls.Add(this.FormatLinkLabel3);
            this.Controls.Add(this.FormatLinkLabel2);
            this.Controls.Add(this.FormatLinkLabel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FormatTextBox);
            this.Controls.Add(this.label1);
            this.ClientSize = new System.Drawing.Size(424, 161);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "检查记录格式设置";
            this.Name = "JianCheckRecordFormatSetForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FormatTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel FormatLinkLabel1;
        private System.Windows.Forms.LinkLabel FormatLinkLabel2;
        private System.Windows.Forms.LinkLabel FormatLinkLabel3;
        private System.Windows.Forms.LinkLabel FormatLinkLabel4;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
