using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class DeleteWithRelationDialog
    {
        private IContainer components = null;

        private Label MessageLabel;
        private CheckBox DeleteRelationCheckBox;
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
            this.MessageLabel = new Label();
            this.DeleteRelationCheckBox = new CheckBox();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new Point(20, 20);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new Size(300, 40);
            this.MessageLabel.TabIndex = 0;
            // 
            // DeleteRelationCheckBox
            // 
            this.DeleteRelationCheckBox.AutoSize = true;
            this.DeleteRelationCheckBox.Location = new Point(22, 66);
            this.DeleteRelationCheckBox.Name = "DeleteRelationCheckBox";
            this.DeleteRelationCheckBox.TabIndex = 1;
            this.DeleteRelationCheckBox.Text = "同时删除关联的表格";
            this.DeleteRelationCheckBox.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(164, 100);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(245, 100);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DeleteWithRelationDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 140);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.DeleteRelationCheckBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteWithRelationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "温馨提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
