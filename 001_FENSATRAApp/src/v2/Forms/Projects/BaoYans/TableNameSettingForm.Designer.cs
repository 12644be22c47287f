using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects.BaoYans
{
    partial class TableNameSettingForm
    {
        private IContainer components = null;

        private RadioButton AutoFillRadioButton;
        private Label PrefixLabel;
        private TextBox SubfixTextBox;
        private RadioButton ManualRadioButton;
        private TextBox ContentTextBox;
        private Button OKButton;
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
            this.AutoFillRadioButton = new RadioButton();
            this.PrefixLabel = new Label();
            this.SubfixTextBox = new TextBox();
            this.ManualRadioButton = new RadioButton();
            this.ContentTextBox = new TextBox();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // AutoFillRadioButton
            // 
            this.AutoFillRadioButton.AutoSize = true;
            this.AutoFillRadioButton.Location = new Point(12, 14);
            this.AutoFillRadioButton.Name = "AutoFillRadioButton";
            this.AutoFillRadioButton.TabIndex = 0;
            this.AutoFillRadioButton.Text = "自动填写（名称 + 后缀）";
            this.AutoFillRadioButton.UseVisualStyleBackColor = true;
            this.AutoFillRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // PrefixLabel
            // 
            this.PrefixLabel.AutoEllipsis = true;
            this.PrefixLabel.Location = new Point(30, 42);
            this.PrefixLabel.Name = "PrefixLabel";
            this.PrefixLabel.Size = new Size(220, 21);
            this.PrefixLabel.TabIndex = 1;
            this.PrefixLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SubfixTextBox
            // 
            this.SubfixTextBox.Location = new Point(254, 42);
            this.SubfixTextBox.Name = "SubfixTextBox";
            this.SubfixTextBox.Size = new Size(160, 21);
            this.SubfixTextBox.TabIndex = 2;
            // 
            // ManualRadioButton
            // 
            this.ManualRadioButton.AutoSize = true;
            this.ManualRadioButton.Location = new Point(12, 76);
            this.ManualRadioButton.Name = "ManualRadioButton";
            this.ManualRadioButton.TabIndex = 3;
            this.ManualRadioButton.Text = "手动填写";
            this.ManualRadioButton.UseVisualStyleBackColor = true;
            this.ManualRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // ContentTextBox
            // 
            this.ContentTextBox.Location = new Point(30, 102);
            this.ContentTextBox.Name = "ContentTextBox";
            this.ContentTextBox.Size = new Size(384, 21);
            this.ContentTextBox.TabIndex = 4;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(258, 140);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(339, 140);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 6;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // TableNameSettingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(430, 178);
            this.Controls.Add(this.AutoFillRadioButton);
            this.Controls.Add(this.PrefixLabel);
            this.Controls.Add(this.SubfixTextBox);
            this.Controls.Add(this.ManualRadioButton);
            this.Controls.Add(this.ContentTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableNameSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "表格名称设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
