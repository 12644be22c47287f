using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class AxisesBuilderForm
    {
        private IContainer components = null;

        private Label NumberLabel;
        private NumericUpDown NumberStartUpDown;
        private NumericUpDown NumberEndUpDown;
        private Label LetterLabel;
        private ComboBox LetterStartComboBox;
        private ComboBox LetterEndComboBox;
        private Label ToLabel1;
        private Label ToLabel2;
        private Button BuildButton;
        private Button CloseButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.NumberLabel = new Label();
            this.NumberStartUpDown = new NumericUpDown();
            this.NumberEndUpDown = new NumericUpDown();
            this.LetterLabel = new Label();
            this.LetterStartComboBox = new ComboBox();
            this.LetterEndComboBox = new ComboBox();
            this.ToLabel1 = new Label();
            this.ToLabel2 = new Label();
            this.BuildButton = new Button();
            this.CloseButton = new Button();
            ((ISupportInitialize)(this.NumberStartUpDown)).BeginInit();
            ((ISupportInitialize)(this.NumberEndUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // NumberLabel
            // 
            this.NumberLabel.AutoSize = true;
            this.NumberLabel.Location = new Point(12, 18);
            this.NumberLabel.Name = "NumberLabel";
            this.NumberLabel.TabIndex = 0;
            this.NumberLabel.Text = "数字轴：";
            // 
            // NumberStartUpDown
            // 
            this.NumberStartUpDown.Location = new Point(72, 14);
            this.NumberStartUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.NumberStartUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumberStartUpDown.Name = "NumberStartUpDown";
            this.NumberStartUpDown.Size = new Size(60, 21);
            this.NumberStartUpDown.TabIndex = 1;
            this.NumberStartUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ToLabel1
            // 
            this.ToLabel1.AutoSize = true;
            this.ToLabel1.Location = new Point(140, 18);
            this.ToLabel1.Name = "ToLabel1";
            this.ToLabel1.TabIndex = 2;
            this.ToLabel1.Text = "至";
            // 
            // NumberEndUpDown
            // 
            this.NumberEndUpDown.Location = new Point(164, 14);
            this.NumberEndUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.NumberEndUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumberEndUpDown.Name = "NumberEndUpDown";
            this.NumberEndUpDown.Size = new Size(60, 21);
            this.NumberEndUpDown.TabIndex = 3;
            this.NumberEndUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // LetterLabel
            // 
            this.LetterLabel.AutoSize = true;
            this.LetterLabel.Location = new Point(12, 52);
            this.LetterLabel.Name = "LetterLabel";
            this.LetterLabel.TabIndex = 4;
            this.LetterLabel.Text = "字母轴：";
            // 
            // LetterStartComboBox
            // 
            this.LetterStartComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LetterStartComboBox.Location = new Point(72, 48);
            this.LetterStartComboBox.Name = "LetterStartComboBox";
            this.LetterStartComboBox.Size = new Size(60, 20);
            this.LetterStartComboBox.TabIndex = 5;
            // 
            // ToLabel2
            // 
            this.ToLabel2.AutoSize = true;
            this.ToLabel2.Location = new Point(140, 52);
            this.ToLabel2.Name = "ToLabel2";
            this.ToLabel2.TabIndex = 6;
            this.ToLabel2.Text = "至";
            // 
            // LetterEndComboBox
            // 
            this.LetterEndComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LetterEndComboBox.Location = new Point(164, 48);
            this.LetterEndComboBox.Name = "LetterEndComboBox";
            this.LetterEndComboBox.Size = new Size(60, 20);
            this.LetterEndComboBox.TabIndex = 7;
            // 
            // BuildButton
            // 
            this.BuildButton.Location = new Point(68, 86);
            this.BuildButton.Name = "BuildButton";
            this.BuildButton.Size = new Size(75, 25);
            this.BuildButton.TabIndex = 8;
            this.BuildButton.Text = "生成";
            this.BuildButton.UseVisualStyleBackColor = true;
            this.BuildButton.Click += new System.EventHandler(this.BuildButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(149, 86);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 9;
            this.CloseButton.Text = "关闭";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // AxisesBuilderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 124);
            this.Controls.Add(this.NumberLabel);
            this.Controls.Add(this.NumberStartUpDown);
            this.Controls.Add(this.ToLabel1);
            this.Controls.Add(this.NumberEndUpDown);
            this.Controls.Add(this.LetterLabel);
            this.Controls.Add(this.LetterStartComboBox);
            this.Controls.Add(this.ToLabel2);
            this.Controls.Add(this.LetterEndComboBox);
            this.Controls.Add(this.BuildButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AxisesBuilderForm";
            this.ShowInTaskbar = false;
            this.Text = "生成轴线";
            this.FormClosed += new FormClosedEventHandler(this.AxisesBuilderForm_FormClosed);
            ((ISupportInitialize)(this.NumberStartUpDown)).EndInit();
            ((ISupportInitialize)(this.NumberEndUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
