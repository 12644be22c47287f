namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class JianPageCheckNumberEditDialog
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
            this.NoneRadioButton = new System.Windows.Forms.RadioButton();
            this.FullRadioButton = new System.Windows.Forms.RadioButton();
            this.NumberRadioButton = new System.Windows.Forms.RadioButton();
            this.NumberTextBox = new System.Windows.Forms.TextBox();
            this.MultipleRadioButton = new System.Windows.Forms.RadioButton();
            this.MultipleTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.MinNumberTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // NoneRadioButton
            // 
            this.NoneRadioButton.AutoSize = true;
            this.NoneRadioButton.Location = new System.Drawing.Point(20, 16);
            this.NoneRadioButton.Name = "NoneRadioButton";
            this.NoneRadioButton.Size = new System.Drawing.Size(59, 16);
            this.NoneRadioButton.TabIndex = 0;
            this.NoneRadioButton.Text = "不设置";
            this.NoneRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // FullRadioButton
            // 
            this.FullRadioButton.AutoSize = true;
            this.FullRadioButton.Location = new System.Drawing.Point(20, 44);
            this.FullRadioButton.Name = "FullRadioButton";
            this.FullRadioButton.Size = new System.Drawing.Size(71, 16);
            this.FullRadioButton.TabIndex = 1;
            this.FullRadioButton.Text = "全部检查";
            this.FullRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // NumberRadioButton
            // 
            this.NumberRadioButton.AutoSize = true;
            this.NumberRadioButton.Location = new System.Drawing.Point(20, 72);
            this.NumberRadioButton.Name = "NumberRadioButton";
            this.NumberRadioButton.Size = new System.Drawing.Size(71, 16);
            this.NumberRadioButton.TabIndex = 2;
            this.NumberRadioButton.Text = "固定数量";
            this.NumberRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // NumberTextBox
            // 
            this.NumberTextBox.Location = new System.Drawing.Point(110, 70);
            this.NumberTextBox.Name = "NumberTextBox";
            this.NumberTextBox.Size = new System.Drawing.Size(80, 21);
            this.NumberTextBox.TabIndex = 3;
            // 
            // MultipleRadioButton
            // 
            this.MultipleRadioButton.AutoSize = true;
            this.MultipleRadioButton.Location = new System.Drawing.Point(20, 100);
            this.MultipleRadioButton.Name = "MultipleRadioButton";
            this.MultipleRadioButton.Size = new System.Drawing.Size(59, 16);
            this.MultipleRadioButton.TabIndex = 4;
            this.MultipleRadioButton.Text = "按倍数";
            this.MultipleRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // MultipleTextBox
            // 
            this.MultipleTextBox.Location = new System.Drawing.Point(110, 98);
            this.MultipleTextBox.Name = "MultipleTextBox";
            this.MultipleTextBox.Size = new System.Drawing.Size(80, 21);
            this.MultipleTextBox.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(200, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "最小数量";
            // 
            // MinNumberTextBox
            // 
            this.MinNumberTextBox.Location = new System.Drawing.Point(260, 98);
            this.MinNumberTextBox.Name = "MinNumberTextBox";
            this.MinNumberTextBox.Size = new System.Drawing.Size(80, 21);
            this.MinNumberTextBox.TabIndex = 7;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(184, 140);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 8;
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(265, 140);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 9;
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            // 
            // JianPageCheckNumberEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 178);
            this.Controls.Add(this.NoneRadioButton);
            this.Controls.Add(this.FullRadioButton);
            this.Controls.Add(this.NumberRadioButton);
            this.Controls.Add(this.NumberTextBox);
            this.Controls.Add(this.MultipleRadioButton);
            this.Controls.Add(this.MultipleTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MinNumberTextBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JianPageCheckNumberEditDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "数量设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton NoneRadioButton;
        private System.Windows.Forms.RadioButton FullRadioButton;
        private System.Windows.Forms.RadioButton NumberRadioButton;
        private System.Windows.Forms.TextBox NumberTextBox;
        private System.Windows.Forms.RadioButton MultipleRadioButton;
        private System.Windows.Forms.TextBox MultipleTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox MinNumberTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
