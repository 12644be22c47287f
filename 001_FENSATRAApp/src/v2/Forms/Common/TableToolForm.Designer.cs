namespace FENSATRA.App.v2.Forms.Common
{
    partial class TableToolForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableToolForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.CloseLiButton = new System.Windows.Forms.Button();
            this.OpenSpecificationButton = new System.Windows.Forms.Button();
            this.LoadLiButton = new System.Windows.Forms.Button();
            this.LiListBox = new System.Windows.Forms.ListBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseLiButton);
            this.panel1.Controls.Add(this.OpenSpecificationButton);
            this.panel1.Controls.Add(this.LoadLiButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(238, 54);
            this.panel1.TabIndex = 0;
            // 
            // CloseLiButton
            // 
            this.CloseLiButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CloseLiButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseLiButton.Image")));
            this.CloseLiButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.CloseLiButton.Location = new System.Drawing.Point(159, 2);
            this.CloseLiButton.Name = "CloseLiButton";
            this.CloseLiButton.Padding = new System.Windows.Forms.Padding(1);
            this.CloseLiButton.Size = new System.Drawing.Size(75, 50);
            this.CloseLiButton.TabIndex = 10;
            this.CloseLiButton.Text = "关闭示例";
            this.CloseLiButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.CloseLiButton.UseVisualStyleBackColor = true;
            this.CloseLiButton.Click += new System.EventHandler(this.CloseLiButton_Click);
            // 
            // OpenSpecificationButton
            // 
            this.OpenSpecificationButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OpenSpecificationButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenSpecificationButton.Image")));
            this.OpenSpecificationButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.OpenSpecificationButton.Location = new System.Drawing.Point(81, 2);
            this.OpenSpecificationButton.Name = "OpenSpecificationButton";
            this.OpenSpecificationButton.Padding = new System.Windows.Forms.Padding(1);
            this.OpenSpecificationButton.Size = new System.Drawing.Size(75, 50);
            this.OpenSpecificationButton.TabIndex = 7;
            this.OpenSpecificationButton.Text = "规范/评论";
            this.OpenSpecificationButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.OpenSpecificationButton.UseVisualStyleBackColor = true;
            this.OpenSpecificationButton.Click += new System.EventHandler(this.OpenSpecificationButton_Click);
            // 
            // LoadLiButton
            // 
            this.LoadLiButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.LoadLiButton.Image = ((System.Drawing.Image)(resources.GetObject("LoadLiButton.Image")));
            this.LoadLiButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LoadLiButton.Location = new System.Drawing.Point(3, 2);
            this.LoadLiButton.Name = "LoadLiButton";
            this.LoadLiButton.Padding = new System.Windows.Forms.Padding(1);
            this.LoadLiButton.Size = new System.Drawing.Size(75, 50);
            this.LoadLiButton.TabIndex = 6;
            this.LoadLiButton.Text = "载入示例";
            this.LoadLiButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.LoadLiButton.UseVisualStyleBackColor = true;
            this.LoadLiButton.Click += new System.EventHandler(this.LoadLiButton_Click);
            // 
            // LiListBox
            // 
            this.LiListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LiListBox.FormattingEnabled = true;
            this.LiListBox.ItemHeight = 12;
            this.LiListBox.Location = new System.Drawing.Point(0, 54);
            this.LiListBox.Name = "LiListBox";
            this.LiListBox.Size = new System.Drawing.Size(238, 67);
            this.LiListBox.TabIndex = 0;
            this.LiListBox.SelectedIndexChanged += new System.EventHandler(this.LiListBox_SelectedIndexChanged);
            this.LiListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LiListBox_MouseDoubleClick);
            // 
            // TableToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(238, 121);
            this.Controls.Add(this.LiListBox);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableToolForm";
            this.ShowIcon = false;
            this.Text = "示例规范";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TableToolForm_FormClosing);
            this.Shown += new System.EventHandler(this.TableToolForm_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox LiListBox;
        private System.Windows.Forms.Button LoadLiButton;
        private System.Windows.Forms.Button OpenSpecificationButton;
        private System.Windows.Forms.Button CloseLiButton;
    }
}
