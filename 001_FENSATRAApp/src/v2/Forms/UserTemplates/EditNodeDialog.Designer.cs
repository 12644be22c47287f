namespace FENSATRA.App.v2.Forms.UserTemplates
{
    partial class EditNodeDialog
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
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.JianNoTextBox = new System.Windows.Forms.TextBox();
            this.JianNoSelectPictureBox = new System.Windows.Forms.PictureBox();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.JianNoSelectPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.Text = "名称：";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(46, 11);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(316, 21);
            this.NameTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.Text = "类型：";
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.Location = new System.Drawing.Point(46, 42);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new System.Drawing.Size(121, 20);
            this.TypeComboBox.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(177, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.Text = "编号：";
            // 
            // JianNoTextBox
            // 
            this.JianNoTextBox.Location = new System.Drawing.Point(220, 42);
            this.JianNoTextBox.Name = "JianNoTextBox";
            this.JianNoTextBox.Size = new System.Drawing.Size(118, 21);
            this.JianNoTextBox.TabIndex = 3;
            // 
            // JianNoSelectPictureBox
            // 
            this.JianNoSelectPictureBox.Image = FENSATRA.App.Properties.Resources.file_search;
            this.JianNoSelectPictureBox.Location = new System.Drawing.Point(342, 42);
            this.JianNoSelectPictureBox.Name = "JianNoSelectPictureBox";
            this.JianNoSelectPictureBox.Size = new System.Drawing.Size(20, 20);
            this.JianNoSelectPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.JianNoSelectPictureBox.TabStop = false;
            this.JianNoSelectPictureBox.Click += new System.EventHandler(this.JianNoSelectPictureBox_Click);
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new System.Drawing.Point(207, 78);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(75, 25);
            this.SubmitButton.TabIndex = 4;
            this.SubmitButton.Text = "确定";
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(288, 78);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 25);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "取消";
            // 
            // EditNodeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(374, 114);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TypeComboBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.JianNoTextBox);
            this.Controls.Add(this.JianNoSelectPictureBox);
            this.Controls.Add(this.SubmitButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNodeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "属性";
            ((System.ComponentModel.ISupportInitialize)(this.JianNoSelectPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox TypeComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox JianNoTextBox;
        private System.Windows.Forms.PictureBox JianNoSelectPictureBox;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
