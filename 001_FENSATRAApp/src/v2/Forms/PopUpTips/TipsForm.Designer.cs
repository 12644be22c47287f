namespace FENSATRA.App.v2.Forms.PopUpTips
{
    partial class TipsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImagePictureBox = new System.Windows.Forms.PictureBox();
            this.SummaryLabel = new System.Windows.Forms.Label();
            this.DetailLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ImagePictureBox
            // 
            this.ImagePictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ImagePictureBox.Name = "ImagePictureBox";
            this.ImagePictureBox.Size = new System.Drawing.Size(300, 100);
            this.ImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ImagePictureBox.TabIndex = 0;
            this.ImagePictureBox.TabStop = false;
            // 
            // SummaryLabel
            // 
            this.SummaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SummaryLabel.Name = "SummaryLabel";
            this.SummaryLabel.Padding = new System.Windows.Forms.Padding(8);
            this.SummaryLabel.TabIndex = 1;
            // 
            // DetailLinkLabel
            // 
            this.DetailLinkLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DetailLinkLabel.Name = "DetailLinkLabel";
            this.DetailLinkLabel.Size = new System.Drawing.Size(300, 24);
            this.DetailLinkLabel.TabIndex = 2;
            this.DetailLinkLabel.TabStop = true;
            this.DetailLinkLabel.Text = "查看详情";
            this.DetailLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DetailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DetailLinkLabel_LinkClicked);
            // 
            // TipsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.SummaryLabel);
            this.Controls.Add(this.ImagePictureBox);
            this.Controls.Add(this.DetailLinkLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TipsForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.ImagePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox ImagePictureBox;
        private System.Windows.Forms.Label SummaryLabel;
        private System.Windows.Forms.LinkLabel DetailLinkLabel;
    }
}
