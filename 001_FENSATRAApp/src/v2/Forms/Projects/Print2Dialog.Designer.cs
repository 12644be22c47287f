using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class Print2Dialog
    {
        private IContainer components = null;

        private GroupBox RangeGroupBox;
        private RadioButton SelectedRadioButton;
        private RadioButton LevelRadioButton;
        private RadioButton AllRadioButton;
        private CheckBox IncludeSubInfoCheckBox;
        private CheckBox IncludeRelationCheckBox;
        private CheckBox SingleColorCheckBox;
        private Label PrinterLabel;
        private ComboBox PrinterComboBox;
        private Label CopiesLabel;
        private NumericUpDown CopiesUpDown;
        private Button PrintButton;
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
            this.RangeGroupBox = new GroupBox();
            this.SelectedRadioButton = new RadioButton();
            this.LevelRadioButton = new RadioButton();
            this.AllRadioButton = new RadioButton();
            this.IncludeSubInfoCheckBox = new CheckBox();
            this.IncludeRelationCheckBox = new CheckBox();
            this.SingleColorCheckBox = new CheckBox();
            this.PrinterLabel = new Label();
            this.PrinterComboBox = new ComboBox();
            this.CopiesLabel = new Label();
            this.CopiesUpDown = new NumericUpDown();
            this.PrintButton = new Button();
            this.CloseButton = new Button();
            this.RangeGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.CopiesUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // RangeGroupBox
            // 
            this.RangeGroupBox.Controls.Add(this.SelectedRadioButton);
            this.RangeGroupBox.Controls.Add(this.LevelRadioButton);
            this.RangeGroupBox.Controls.Add(this.AllRadioButton);
            this.RangeGroupBox.Location = new Point(12, 12);
            this.RangeGroupBox.Name = "RangeGroupBox";
            this.RangeGroupBox.Size = new Size(360, 52);
            this.RangeGroupBox.TabIndex = 0;
            this.RangeGroupBox.TabStop = false;
            this.RangeGroupBox.Text = "打印范围（含下级节点）";
            // 
            // SelectedRadioButton
            // 
            this.SelectedRadioButton.AutoSize = true;
            this.SelectedRadioButton.Location = new Point(12, 22);
            this.SelectedRadioButton.Name = "SelectedRadioButton";
            this.SelectedRadioButton.TabIndex = 0;
            this.SelectedRadioButton.Text = "选中的节点";
            this.SelectedRadioButton.UseVisualStyleBackColor = true;
            // 
            // LevelRadioButton
            // 
            this.LevelRadioButton.AutoSize = true;
            this.LevelRadioButton.Location = new Point(130, 22);
            this.LevelRadioButton.Name = "LevelRadioButton";
            this.LevelRadioButton.TabIndex = 1;
            this.LevelRadioButton.Text = "同级节点";
            this.LevelRadioButton.UseVisualStyleBackColor = true;
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.AutoSize = true;
            this.AllRadioButton.Location = new Point(240, 22);
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.TabIndex = 2;
            this.AllRadioButton.Text = "全部表格";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            // 
            // IncludeSubInfoCheckBox
            // 
            this.IncludeSubInfoCheckBox.AutoSize = true;
            this.IncludeSubInfoCheckBox.Location = new Point(14, 76);
            this.IncludeSubInfoCheckBox.Name = "IncludeSubInfoCheckBox";
            this.IncludeSubInfoCheckBox.TabIndex = 1;
            this.IncludeSubInfoCheckBox.Text = "包含报验单、原始记录等子表";
            this.IncludeSubInfoCheckBox.UseVisualStyleBackColor = true;
            // 
            // IncludeRelationCheckBox
            // 
            this.IncludeRelationCheckBox.AutoSize = true;
            this.IncludeRelationCheckBox.Location = new Point(14, 100);
            this.IncludeRelationCheckBox.Name = "IncludeRelationCheckBox";
            this.IncludeRelationCheckBox.TabIndex = 2;
            this.IncludeRelationCheckBox.Text = "包含关联表格";
            this.IncludeRelationCheckBox.UseVisualStyleBackColor = true;
            // 
            // SingleColorCheckBox
            // 
            this.SingleColorCheckBox.AutoSize = true;
            this.SingleColorCheckBox.Location = new Point(14, 124);
            this.SingleColorCheckBox.Name = "SingleColorCheckBox";
            this.SingleColorCheckBox.TabIndex = 3;
            this.SingleColorCheckBox.Text = "单色打印";
            this.SingleColorCheckBox.UseVisualStyleBackColor = true;
            // 
            // PrinterLabel
            // 
            this.PrinterLabel.AutoSize = true;
            this.PrinterLabel.Location = new Point(12, 156);
            this.PrinterLabel.Name = "PrinterLabel";
            this.PrinterLabel.TabIndex = 4;
            this.PrinterLabel.Text = "打印机：";
            // 
            // PrinterComboBox
            // 
            this.PrinterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PrinterComboBox.Location = new Point(70, 152);
            this.PrinterComboBox.Name = "PrinterComboBox";
            this.PrinterComboBox.Size = new Size(302, 20);
            this.PrinterComboBox.TabIndex = 5;
            // 
            // CopiesLabel
            // 
            this.CopiesLabel.AutoSize = true;
            this.CopiesLabel.Location = new Point(12, 186);
            this.CopiesLabel.Name = "CopiesLabel";
            this.CopiesLabel.TabIndex = 6;
            this.CopiesLabel.Text = "份数：";
            // 
            // CopiesUpDown
            // 
            this.CopiesUpDown.Location = new Point(70, 182);
            this.CopiesUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.CopiesUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.CopiesUpDown.Name = "CopiesUpDown";
            this.CopiesUpDown.Size = new Size(60, 21);
            this.CopiesUpDown.TabIndex = 7;
            this.CopiesUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // PrintButton
            // 
            this.PrintButton.Location = new Point(216, 218);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new Size(75, 25);
            this.PrintButton.TabIndex = 8;
            this.PrintButton.Text = "打印";
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(297, 218);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 9;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // Print2Dialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 255);
            this.Controls.Add(this.RangeGroupBox);
            this.Controls.Add(this.IncludeSubInfoCheckBox);
            this.Controls.Add(this.IncludeRelationCheckBox);
            this.Controls.Add(this.SingleColorCheckBox);
            this.Controls.Add(this.PrinterLabel);
            this.Controls.Add(this.PrinterComboBox);
            this.Controls.Add(this.CopiesLabel);
            this.Controls.Add(this.CopiesUpDown);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Print2Dialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "打印";
            this.RangeGroupBox.ResumeLayout(false);
            this.RangeGroupBox.PerformLayout();
            ((ISupportInitialize)(this.CopiesUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
