using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.TemplateEditors
{
    partial class FbfxSelectDialog
    {
        private IContainer components = null;

        private TreeView FbfxTreeView;
        private Button SubmitButton;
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
            this.FbfxTreeView = new TreeView();
            this.SubmitButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // FbfxTreeView
            // 
            this.FbfxTreeView.HideSelection = false;
            this.FbfxTreeView.Location = new Point(12, 12);
            this.FbfxTreeView.Name = "FbfxTreeView";
            this.FbfxTreeView.Size = new Size(360, 400);
            this.FbfxTreeView.TabIndex = 0;
            this.FbfxTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.FbfxTreeView_NodeMouseDoubleClick);
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new Point(216, 422);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new Size(75, 25);
            this.SubmitButton.TabIndex = 1;
            this.SubmitButton.Text = "确定";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.Location = new Point(297, 422);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // FbfxSelectDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new Size(384, 459);
            this.Controls.Add(this.FbfxTreeView);
            this.Controls.Add(this.SubmitButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FbfxSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "选择分部分项";
            this.Shown += new System.EventHandler(this.FbfxSelectDialog_Shown);
            this.ResumeLayout(false);
        }
    }
}
