using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class ProjectSettingDialog
    {
        private IContainer components = null;

        private DataGridView TagGridView;
        private DataGridViewTextBoxColumn TagGridView_Name;
        private DataGridViewTextBoxColumn TagGridView_Value;
        private Panel BottomPanel;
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
            this.TagGridView = new DataGridView();
            this.TagGridView_Name = new DataGridViewTextBoxColumn();
            this.TagGridView_Value = new DataGridViewTextBoxColumn();
            this.BottomPanel = new Panel();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            ((ISupportInitialize)(this.TagGridView)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TagGridView
            // 
            this.TagGridView.AllowUserToAddRows = false;
            this.TagGridView.AllowUserToDeleteRows = false;
            this.TagGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.TagGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.TagGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.TagGridView_Name,
            this.TagGridView_Value});
            this.TagGridView.Dock = DockStyle.Fill;
            this.TagGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.TagGridView.Location = new Point(0, 0);
            this.TagGridView.MultiSelect = false;
            this.TagGridView.Name = "TagGridView";
            this.TagGridView.RowHeadersVisible = false;
            this.TagGridView.RowTemplate.Height = 24;
            this.TagGridView.Size = new Size(584, 426);
            this.TagGridView.TabIndex = 0;
            // 
            // TagGridView_Name
            // 
            this.TagGridView_Name.FillWeight = 40F;
            this.TagGridView_Name.HeaderText = "名称";
            this.TagGridView_Name.Name = "TagGridView_Name";
            this.TagGridView_Name.ReadOnly = true;
            // 
            // TagGridView_Value
            // 
            this.TagGridView_Value.HeaderText = "内容";
            this.TagGridView_Value.Name = "TagGridView_Value";
            // 
            // 
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Controls.Add(this.CloseButton);
            this.BottomPanel.Dock = DockStyle.Bottom;
            this.BottomPanel.Location = new Point(0, 426);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new Size(584, 35);
            this.BottomPanel.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(416, 5);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(497, 5);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ProjectSettingDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 461);
            this.Controls.Add(this.TagGridView);
            this.Controls.Add(this.BottomPanel);
            this.MinimizeBox = false;
            this.Name = "ProjectSettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "工程概况";
            this.Shown += new System.EventHandler(this.ProjectSettingDialog_Shown);
            ((ISupportInitialize)(this.TagGridView)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
