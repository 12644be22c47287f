namespace FENSATRA.App.v2.Forms.Common
{
    partial class RandomDialog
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.SelectedRadioButton = new System.Windows.Forms.RadioButton();
            this.HasValueRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.RandomDecimalDigitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.RandomLess2DecimalDigitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.PassPercentStartNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.PassPercentEndNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.PassRateDecimalDigitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AllRadioButton);
            this.groupBox1.Controls.Add(this.SelectedRadioButton);
            this.groupBox1.Controls.Add(this.HasValueRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Size = new System.Drawing.Size(320, 52);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "填充范围";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 0;
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.AutoSize = true;
            this.AllRadioButton.Location = new System.Drawing.Point(12, 22);
            this.AllRadioButton.Size = new System.Drawing.Size(71, 16);
            this.AllRadioButton.Text = "全部单元格";
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.TabIndex = 1;
            // 
            // SelectedRadioButton
            // 
            this.SelectedRadioButton.AutoSize = true;
            this.SelectedRadioButton.Location = new System.Drawing.Point(112, 22);
            this.SelectedRadioButton.Size = new System.Drawing.Size(71, 16);
            this.SelectedRadioButton.Text = "选中的单元格";
            this.SelectedRadioButton.Name = "SelectedRadioButton";
            this.SelectedRadioButton.TabIndex = 2;
            // 
            // HasValueRadioButton
            // 
            this.HasValueRadioButton.AutoSize = true;
            this.HasValueRadioButton.Location = new System.Drawing.Point(216, 22);
            this.HasValueRadioButton.Size = new System.Drawing.Size(71, 16);
            this.HasValueRadioButton.Text = "有值的单元格";
            this.HasValueRadioButton.Name = "HasValueRadioButton";
            this.HasValueRadioButton.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 80);
            this.label1.Size = new System.Drawing.Size(100, 12);
            this.label1.Text = "示例数小数位数";
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            // 
            // RandomDecimalDigitsNumericUpDown
            // 
            this.RandomDecimalDigitsNumericUpDown.Location = new System.Drawing.Point(132, 76);
            this.RandomDecimalDigitsNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RandomDecimalDigitsNumericUpDown.Size = new System.Drawing.Size(60, 21);
            this.RandomDecimalDigitsNumericUpDown.Name = "RandomDecimalDigitsNumericUpDown";
            this.RandomDecimalDigitsNumericUpDown.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 110);
            this.label2.Size = new System.Drawing.Size(100, 12);
            this.label2.Text = "范围0~2时小数位数";
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            // 
            // RandomLess2DecimalDigitsNumericUpDown
            // 
            this.RandomLess2DecimalDigitsNumericUpDown.Location = new System.Drawing.Point(132, 106);
            this.RandomLess2DecimalDigitsNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RandomLess2DecimalDigitsNumericUpDown.Size = new System.Drawing.Size(60, 21);
            this.RandomLess2DecimalDigitsNumericUpDown.Name = "RandomLess2DecimalDigitsNumericUpDown";
            this.RandomLess2DecimalDigitsNumericUpDown.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 140);
            this.label3.Size = new System.Drawing.Size(100, 12);
            this.label3.Text = "合格率(%)";
            this.label3.Name = "label3";
            this.label3.TabIndex = 8;
            // 
            // PassPercentStartNumericUpDown
            // 
            this.PassPercentStartNumericUpDown.Location = new System.Drawing.Point(132, 136);
            this.PassPercentStartNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.PassPercentStartNumericUpDown.Size = new System.Drawing.Size(60, 21);
            this.PassPercentStartNumericUpDown.Name = "PassPercentStartNumericUpDown";
            this.PassPercentStartNumericUpDown.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(198, 140);
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.Text = "~";
            this.label5.Name = "label5";
            this.label5.TabIndex = 10;
            // 
            // PassPercentEndNumericUpDown
            // 
            this.PassPercentEndNumericUpDown.Location = new System.Drawing.Point(214, 136);
            this.PassPercentEndNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.PassPercentEndNumericUpDown.Size = new System.Drawing.Size(60, 21);
            this.PassPercentEndNumericUpDown.Name = "PassPercentEndNumericUpDown";
            this.PassPercentEndNumericUpDown.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 170);
            this.label4.Size = new System.Drawing.Size(100, 12);
            this.label4.Text = "合格率小数位数";
            this.label4.Name = "label4";
            this.label4.TabIndex = 12;
            // 
            // PassRateDecimalDigitsNumericUpDown
            // 
            this.PassRateDecimalDigitsNumericUpDown.Location = new System.Drawing.Point(132, 166);
            this.PassRateDecimalDigitsNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PassRateDecimalDigitsNumericUpDown.Size = new System.Drawing.Size(60, 21);
            this.PassRateDecimalDigitsNumericUpDown.Name = "PassRateDecimalDigitsNumericUpDown";
            this.PassRateDecimalDigitsNumericUpDown.TabIndex = 13;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(176, 204);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "确定";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 14;
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(257, 204);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.Text = "取消";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 15;
            // 
            // RandomDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.PassRateDecimalDigitsNumericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.PassPercentEndNumericUpDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PassPercentStartNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.RandomLess2DecimalDigitsNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RandomDecimalDigitsNumericUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.ClientSize = new System.Drawing.Size(344, 240);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "生成示例数";
            this.Name = "RandomDialog";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton AllRadioButton;
        private System.Windows.Forms.RadioButton SelectedRadioButton;
        private System.Windows.Forms.RadioButton HasValueRadioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown RandomDecimalDigitsNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown RandomLess2DecimalDigitsNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown PassPercentStartNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown PassPercentEndNumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown PassRateDecimalDigitsNumericUpDown;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
