using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class BuildingForm
    {
        private IContainer components = null;

        private TreeView InfoTreeView;
        private Panel RightPanel;
        private Label PartNamesLabel;
        private TextBox PartNamesTextBox;
        private CheckBox RefreshRandomCheckBox;
        private CheckBox DeleteSourceNodeCheckBox;
        private Button StartButton;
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
            this.InfoTreeView = new TreeView();
            this.RightPanel = new Panel();
            this.PartNamesLabel = new Label();
            this.PartNamesTextBox = new TextBox();
            this.RefreshRandomCheckBox = new CheckBox();
            this.DeleteSourceNodeCheckBox = new CheckBox();
            this.StartButton = new Button();
            this.CloseButton = new Button();
            this.RightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.CheckBoxes = true;
            this.InfoTreeView.Dock = DockStyle.Fill;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.Location = new Point(0, 0);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.Size = new Size(400, 461);
            this.InfoTreeView.TabIndex = 0;
            this.InfoTreeView.BeforeCheck += new TreeViewCancelEventHandler(this.InfoTreeView_BeforeCheck);
            // 
            // RightPanel
            // 
            this.RightPanel.Controls.Add(this.PartNamesLabel);
            this.RightPanel.Controls.Add(this.PartNamesTextBox);
            this.RightPanel.Controls.Add(this.RefreshRandomCheckBox);
            this.RightPanel.Controls.Add(this.DeleteSourceNodeCheckBox);
            this.RightPanel.Controls.Add(this.StartButton);
            this.RightPanel.Controls.Add(this.CloseButton);
            this.RightPanel.Dock = DockStyle.Right;
            this.RightPanel.Location = new Point(400, 0);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new Size(260, 461);
            this.RightPanel.TabIndex = 1;
            // 
            // PartNamesLabel
            // 
            this.PartNamesLabel.AutoSize = true;
            this.PartNamesLabel.Location = new Point(10, 10);
            this.PartNamesLabel.Name = "PartNamesLabel";
            this.PartNamesLabel.TabIndex = 0;
            this.PartNamesLabel.Text = "部位（每行一个）：";
            // 
            // PartNamesTextBox
            // 
            this.PartNamesTextBox.AcceptsReturn = true;
            this.PartNamesTextBox.Location = new Point(10, 30);
            this.PartNamesTextBox.Multiline = true;
            this.PartNamesTextBox.Name = "PartNamesTextBox";
            this.PartNamesTextBox.ScrollBars = ScrollBars.Vertical;
            this.PartNamesTextBox.Size = new Size(240, 320);
            this.PartNamesTextBox.TabIndex = 1;
            // 
            // RefreshRandomCheckBox
            // 
            this.RefreshRandomCheckBox.AutoSize = true;
            this.RefreshRandomCheckBox.Checked = true;
            this.RefreshRandomCheckBox.CheckState = CheckState.Checked;
            this.RefreshRandomCheckBox.Location = new Point(10, 360);
            this.RefreshRandomCheckBox.Name = "RefreshRandomCheckBox";
            this.RefreshRandomCheckBox.TabIndex = 2;
            this.RefreshRandomCheckBox.Text = "重新生成随机数";
            this.RefreshRandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // DeleteSourceNodeCheckBox
            // 
            this.DeleteSourceNodeCheckBox.AutoSize = true;
            this.DeleteSourceNodeCheckBox.Location = new Point(10, 386);
            this.DeleteSourceNodeCheckBox.Name = "DeleteSourceNodeCheckBox";
            this.DeleteSourceNodeCheckBox.TabIndex = 3;
            this.DeleteSourceNodeCheckBox.Text = "完成后删除原表格";
            this.DeleteSourceNodeCheckBox.UseVisualStyleBackColor = true;
            // 
            // StartButton
            // 
            this.StartButton.Location = new Point(94, 424);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new Size(75, 25);
            this.StartButton.TabIndex = 4;
            this.StartButton.Text = "开始";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(175, 424);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "关闭";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // BuildingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(660, 461);
            this.Controls.Add(this.InfoTreeView);
            this.Controls.Add(this.RightPanel);
            this.MinimizeBox = false;
            this.Name = "BuildingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "批量规划";
            this.Shown += new System.EventHandler(this.BuildingForm_Shown);
            this.RightPanel.ResumeLayout(false);
            this.RightPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
