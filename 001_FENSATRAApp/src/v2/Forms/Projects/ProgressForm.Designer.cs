using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class ProgressForm
    {
        private IContainer components = null;

        private Label TextLabel;
        private ProgressBar ProgressBar;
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
            this.TextLabel = new Label();
            this.ProgressBar = new ProgressBar();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // TextLabel
            // 
            this.TextLabel.AutoEllipsis = true;
            this.TextLabel.Location = new Point(12, 12);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new Size(376, 20);
            this.TextLabel.TabIndex = 0;
            this.TextLabel.Text = "进行中..";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new Point(12, 38);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new Size(376, 20);
            this.ProgressBar.Style = ProgressBarStyle.Marquee;
            this.ProgressBar.TabIndex = 1;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(313, 68);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 105);
            this.ControlBox = false;
            this.Controls.Add(this.TextLabel);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请稍候";
            this.FormClosing += new FormClosingEventHandler(this.ProgressForm_FormClosing);
            this.Shown += new System.EventHandler(this.ProgressForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
