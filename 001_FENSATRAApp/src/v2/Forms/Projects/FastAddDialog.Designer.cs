using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class FastAddDialog
    {
        private IContainer components = null;

        private Label PartNamesLabel;
        private TextBox PartNamesTextBox;
        private Label RelationLabel;
        private CheckedListBox RelationCheckedListBox;
        private CheckBox RefreshRandomCheckBox;
        private CheckBox DeleteSourceNodeCheckBox;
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
            this.PartNamesLabel = new Label();
            this.PartNamesTextBox = new TextBox();
            this.RelationLabel = new Label();
            this.RelationCheckedListBox = new CheckedListBox();
            this.RefreshRandomCheckBox = new CheckBox();
            this.DeleteSourceNodeCheckBox = new CheckBox();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // PartNamesLabel
            // 
            this.PartNamesLabel.AutoSize = true;
            this.PartNamesLabel.Location = new Point(12, 12);
            this.PartNamesLabel.Name = "PartNamesLabel";
            this.PartNamesLabel.TabIndex = 0;
            this.PartNamesLabel.Text = "部位（每行一个，每个部位新建一份表格）：";
            // 
            // PartNamesTextBox
            // 
            this.PartNamesTextBox.AcceptsReturn = true;
            this.PartNamesTextBox.Location = new Point(12, 32);
            this.PartNamesTextBox.Multiline = true;
            this.PartNamesTextBox.Name = "PartNamesTextBox";
            this.PartNamesTextBox.ScrollBars = ScrollBars.Vertical;
            this.PartNamesTextBox.Size = new Size(420, 160);
            this.PartNamesTextBox.TabIndex = 1;
            // 
            // RelationLabel
            // 
            this.RelationLabel.AutoSize = true;
            this.RelationLabel.Location = new Point(12, 204);
            this.RelationLabel.Name = "RelationLabel";
            this.RelationLabel.TabIndex = 2;
            this.RelationLabel.Text = "同时复制的关联表格：";
            // 
            // RelationCheckedListBox
            // 
            this.RelationCheckedListBox.CheckOnClick = true;
            this.RelationCheckedListBox.HorizontalScrollbar = true;
            this.RelationCheckedListBox.IntegralHeight = false;
            this.RelationCheckedListBox.Location = new Point(12, 224);
            this.RelationCheckedListBox.Name = "RelationCheckedListBox";
            this.RelationCheckedListBox.Size = new Size(420, 100);
            this.RelationCheckedListBox.TabIndex = 3;
            // 
            // RefreshRandomCheckBox
            // 
            this.RefreshRandomCheckBox.AutoSize = true;
            this.RefreshRandomCheckBox.Checked = true;
            this.RefreshRandomCheckBox.CheckState = CheckState.Checked;
            this.RefreshRandomCheckBox.Location = new Point(12, 336);
            this.RefreshRandomCheckBox.Name = "RefreshRandomCheckBox";
            this.RefreshRandomCheckBox.TabIndex = 4;
            this.RefreshRandomCheckBox.Text = "重新生成随机数";
            this.RefreshRandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // DeleteSourceNodeCheckBox
            // 
            this.DeleteSourceNodeCheckBox.AutoSize = true;
            this.DeleteSourceNodeCheckBox.Location = new Point(160, 336);
            this.DeleteSourceNodeCheckBox.Name = "DeleteSourceNodeCheckBox";
            this.DeleteSourceNodeCheckBox.TabIndex = 5;
            this.DeleteSourceNodeCheckBox.Text = "完成后删除原表格";
            this.DeleteSourceNodeCheckBox.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(276, 366);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(357, 366);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FastAddDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 403);
            this.Controls.Add(this.PartNamesLabel);
            this.Controls.Add(this.PartNamesTextBox);
            this.Controls.Add(this.RelationLabel);
            this.Controls.Add(this.RelationCheckedListBox);
            this.Controls.Add(this.RefreshRandomCheckBox);
            this.Controls.Add(this.DeleteSourceNodeCheckBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FastAddDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "快增加";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
