using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects.NumberSelectors
{
    partial class SelectBuNumberDialog
    {
        private IContainer components = null;

        private FlowLayoutPanel SegmentPanel;
        private Label PreviewLabel;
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
            this.SegmentPanel = new FlowLayoutPanel();
            this.PreviewLabel = new Label();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // SegmentPanel
            // 
            this.SegmentPanel.Location = new Point(12, 12);
            this.SegmentPanel.Name = "SegmentPanel";
            this.SegmentPanel.Size = new Size(676, 48);
            this.SegmentPanel.TabIndex = 0;
            this.SegmentPanel.WrapContents = false;
            // 
            // PreviewLabel
            // 
            this.PreviewLabel.AutoEllipsis = true;
            this.PreviewLabel.Location = new Point(12, 70);
            this.PreviewLabel.Name = "PreviewLabel";
            this.PreviewLabel.Size = new Size(676, 20);
            this.PreviewLabel.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(532, 98);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(613, 98);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SelectBuNumberDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 135);
            this.Controls.Add(this.SegmentPanel);
            this.Controls.Add(this.PreviewLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBuNumberDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "分部工程编号";
            this.ResumeLayout(false);
        }
    }
}
