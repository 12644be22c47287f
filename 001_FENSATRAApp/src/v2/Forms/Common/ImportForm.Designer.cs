namespace FENSATRA.App.v2.Forms.Common
{
    partial class ImportForm
    {
        private System.Windows.Forms.CheckBox UserPartCheckBox;
        private System.Windows.Forms.CheckBox UserAxisCheckBox;
        private System.Windows.Forms.TreeView ProjectTreeView;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox UserTableDataCheckBox;
        private System.Windows.Forms.CheckBox UserSettingDataCheckBox;
        private System.Windows.Forms.CheckBox UserRelationDataCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox UserLiDataCheckBox;
        private System.Windows.Forms.TreeView TemplateTreeView;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel ProjectRadioButtonPanel;
        private System.Windows.Forms.RadioButton ProjectRepeatOverrideRadioButton;
        private System.Windows.Forms.RadioButton ProjectRepeatTogetherRadioButton;
        private System.Windows.Forms.Panel UserDataRadioButtonPanel;
        private System.Windows.Forms.RadioButton UserDataRepeatOverrideRadioButton;
        private System.Windows.Forms.RadioButton UserDataRepeatTogetherRadioButton;
        private System.Windows.Forms.CheckBox SystemDataCheckBox;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.SystemDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserDataRadioButtonPanel = new System.Windows.Forms.Panel();
            this.UserDataRepeatOverrideRadioButton = new System.Windows.Forms.RadioButton();
            this.UserDataRepeatTogetherRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectRadioButtonPanel = new System.Windows.Forms.Panel();
            this.ProjectRepeatOverrideRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectRepeatTogetherRadioButton = new System.Windows.Forms.RadioButton();
            this.UserPartCheckBox = new System.Windows.Forms.CheckBox();
            this.UserRelationDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserAxisCheckBox = new System.Windows.Forms.CheckBox();
            this.UserLiDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserTableDataCheckBox = new System.Windows.Forms.CheckBox();
            this.TemplateTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ProjectTreeView = new System.Windows.Forms.TreeView();
            this.OkButton = new System.Windows.Forms.Button();
            this.UserSettingDataCheckBox = new System.Windows.Forms.CheckBox();
            this.UserDataRadioButtonPanel.SuspendLayout();
            this.ProjectRadioButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SystemDataCheckBox
            // 
            this.SystemDataCheckBox.AutoSize = true;
            this.SystemDataCheckBox.Location = new System.Drawing.Point(472, 286);
            this.SystemDataCheckBox.Name = "SystemDataCheckBox";
            this.SystemDataCheckBox.Size = new System.Drawing.Size(60, 16);
            this.SystemDataCheckBox.TabIndex = 71;
            this.SystemDataCheckBox.Text = "系统DB";
            this.SystemDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserDataRadioButtonPanel
            // 
            this.UserDataRadioButtonPanel.Controls.Add(this.UserDataRepeatOverrideRadioButton);
            this.UserDataRadioButtonPanel.Controls.Add(this.UserDataRepeatTogetherRadioButton);
            this.UserDataRadioButtonPanel.Location = new System.Drawing.Point(12, 255);
            this.UserDataRadioButtonPanel.Name = "UserDataRadioButtonPanel";
            this.UserDataRadioButtonPanel.Size = new System.Drawing.Size(148, 24);
            this.UserDataRadioButtonPanel.TabIndex = 70;
            // 
            // UserDataRepeatOverrideRadioButton
            // 
            this.UserDataRepeatOverrideRadioButton.AutoSize = true;
            this.UserDataRepeatOverrideRadioButton.Checked = true;
            this.UserDataRepeatOverrideRadioButton.Location = new System.Drawing.Point(76, 4);
            this.UserDataRepeatOverrideRadioButton.Name = "UserDataRepeatOverrideRadioButton";
            this.UserDataRepeatOverrideRadioButton.Size = new System.Drawing.Size(71, 16);
            this.UserDataRepeatOverrideRadioButton.TabIndex = 3;
            this.UserDataRepeatOverrideRadioButton.TabStop = true;
            this.UserDataRepeatOverrideRadioButton.Text = "重名覆盖";
            this.UserDataRepeatOverrideRadioButton.UseVisualStyleBackColor = true;
            // 
            // UserDataRepeatTogetherRadioButton
            // 
            this.UserDataRepeatTogetherRadioButton.AutoSize = true;
            this.UserDataRepeatTogetherRadioButton.Location = new System.Drawing.Point(2, 4);
            this.UserDataRepeatTogetherRadioButton.Name = "UserDataRepeatTogetherRadioButton";
            this.UserDataRepeatTogetherRadioButton.Size = new System.Drawing.Size(71, 16);
            this.UserDataRepeatTogetherRadioButton.TabIndex = 2;
            this.UserDataRepeatTogetherRadioButton.Text = "重名共存";
            this.UserDataRepeatTogetherRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProjectRadioButtonPanel
            // 
            this.ProjectRadioButtonPanel.Controls.Add(this.ProjectRepeatOverrideRadioButton);
            this.ProjectRadioButtonPanel.Controls.Add(this.ProjectRepeatTogetherRadioButton);
            this.ProjectRadioButtonPanel.Location = new System.Drawing.Point(75, 4);
            this.ProjectRadioButtonPanel.Name = "ProjectRadioButtonPanel";
            this.ProjectRadioButtonPanel.Size = new System.Drawing.Size(150, 24);
            this.ProjectRadioButtonPanel.TabIndex = 68;
            // 
            // ProjectRepeatOverrideRadioButton
            // 
            this.ProjectRepeatOverrideRadioButton.AutoSize = true;
            this.ProjectRepeatOverrideRadioButton.Checked = true;
            this.ProjectRepeatOverrideRadioButton.Location = new System.Drawing.Point(75, 4);
            this.ProjectRepeatOverrideRadioButton.Name = "ProjectRepeatOverrideRadioButton";
            this.ProjectRepeatOverrideRadioButton.Size = new System.Drawing.Size(71, 16);
            this.ProjectRepeatOverrideRadioButton.TabIndex = 3;
            this.ProjectRepeatOverrideRadioButton.TabStop = true;
            this.ProjectRepeatOverrideRadioButton.Text = "重名覆盖";
            this.ProjectRepeatOverrideRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProjectRepeatTogetherRadioButton
            // 
            this.ProjectRepeatTogetherRadioButton.AutoSize = true;
            this.ProjectRepeatTogetherRadioButton.Location = new System.Drawing.Point(0, 4);
            this.ProjectRepeatTogetherRadioButton.Name = "ProjectRepeatTogetherRadioButton";
            this.ProjectRepeatTogetherRadioButton.Size = new System.Drawing.Size(71, 16);
            this.ProjectRepeatTogetherRadioButton.TabIndex = 2;
            this.ProjectRepeatTogetherRadioButton.Text = "重名共存";
            this.ProjectRepeatTogetherRadioButton.UseVisualStyleBackColor = true;
            // 
            // UserPartCheckBox
            // 
            this.UserPartCheckBox.AutoSize = true;
            this.UserPartCheckBox.Location = new System.Drawing.Point(308, 286);
            this.UserPartCheckBox.Name = "UserPartCheckBox";
            this.UserPartCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserPartCheckBox.TabIndex = 55;
            this.UserPartCheckBox.Text = "常用部位";
            this.UserPartCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserRelationDataCheckBox
            // 
            this.UserRelationDataCheckBox.AutoSize = true;
            this.UserRelationDataCheckBox.Location = new System.Drawing.Point(148, 286);
            this.UserRelationDataCheckBox.Name = "UserRelationDataCheckBox";
            this.UserRelationDataCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserRelationDataCheckBox.TabIndex = 3;
            this.UserRelationDataCheckBox.Text = "表格关联";
            this.UserRelationDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserAxisCheckBox
            // 
            this.UserAxisCheckBox.AutoSize = true;
            this.UserAxisCheckBox.Location = new System.Drawing.Point(226, 286);
            this.UserAxisCheckBox.Name = "UserAxisCheckBox";
            this.UserAxisCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserAxisCheckBox.TabIndex = 54;
            this.UserAxisCheckBox.Text = "常用轴线";
            this.UserAxisCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserLiDataCheckBox
            // 
            this.UserLiDataCheckBox.AutoSize = true;
            this.UserLiDataCheckBox.Location = new System.Drawing.Point(14, 286);
            this.UserLiDataCheckBox.Name = "UserLiDataCheckBox";
            this.UserLiDataCheckBox.Size = new System.Drawing.Size(48, 16);
            this.UserLiDataCheckBox.TabIndex = 5;
            this.UserLiDataCheckBox.Text = "示例";
            this.UserLiDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserTableDataCheckBox
            // 
            this.UserTableDataCheckBox.AutoSize = true;
            this.UserTableDataCheckBox.Location = new System.Drawing.Point(70, 286);
            this.UserTableDataCheckBox.Name = "UserTableDataCheckBox";
            this.UserTableDataCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserTableDataCheckBox.TabIndex = 5;
            this.UserTableDataCheckBox.Text = "个人表格";
            this.UserTableDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // TemplateTreeView
            // 
            this.TemplateTreeView.CheckBoxes = true;
            this.TemplateTreeView.ImageIndex = 0;
            this.TemplateTreeView.ImageList = this.TreeViewNodeImageList;
            this.TemplateTreeView.Location = new System.Drawing.Point(277, 37);
            this.TemplateTreeView.Name = "TemplateTreeView";
            this.TemplateTreeView.SelectedImageIndex = 0;
            this.TemplateTreeView.Size = new System.Drawing.Size(260, 212);
            this.TemplateTreeView.TabIndex = 64;
            this.TemplateTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TemplateTreeView_AfterCheck);
            // 
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "zi");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "li");
            this.TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            this.TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            this.TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            this.TreeViewNodeImageList.Images.SetKeyName(9, "other");
            this.TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            this.TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            this.TreeViewNodeImageList.Images.SetKeyName(12, "otherFile_pdf");
            this.TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
            this.TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
            this.TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
            this.TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
            this.TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
            this.TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
            this.TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
            this.TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
            this.TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
            this.TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
            this.TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
            this.TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
            this.TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
            this.TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
            this.TreeViewNodeImageList.Images.SetKeyName(27, "home");
            this.TreeViewNodeImageList.Images.SetKeyName(28, "folder");
            this.TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            this.TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            this.TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
            this.TreeViewNodeImageList.Images.SetKeyName(32, "bao");
            this.TreeViewNodeImageList.Images.SetKeyName(33, "ny");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(274, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 61;
            this.label3.Text = "模板库";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(7, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "工程文件";
            // 
            // ProjectTreeView
            // 
            this.ProjectTreeView.CheckBoxes = true;
            this.ProjectTreeView.ImageIndex = 0;
            this.ProjectTreeView.ImageList = this.TreeViewNodeImageList;
            this.ProjectTreeView.Location = new System.Drawing.Point(10, 37);
            this.ProjectTreeView.Name = "ProjectTreeView";
            this.ProjectTreeView.SelectedImageIndex = 0;
            this.ProjectTreeView.Size = new System.Drawing.Size(260, 212);
            this.ProjectTreeView.TabIndex = 53;
            this.ProjectTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTreeView_AfterCheck);
            // 
            // OkButton
            // 
            this.OkButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OkButton.ForeColor = System.Drawing.Color.White;
            this.OkButton.Location = new System.Drawing.Point(455, 310);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(80, 26);
            this.OkButton.TabIndex = 52;
            this.OkButton.Text = "导入";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // UserSettingDataCheckBox
            // 
            this.UserSettingDataCheckBox.AutoSize = true;
            this.UserSettingDataCheckBox.Location = new System.Drawing.Point(390, 286);
            this.UserSettingDataCheckBox.Name = "UserSettingDataCheckBox";
            this.UserSettingDataCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UserSettingDataCheckBox.TabIndex = 4;
            this.UserSettingDataCheckBox.Text = "软件设置";
            this.UserSettingDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 344);
            this.Controls.Add(this.SystemDataCheckBox);
            this.Controls.Add(this.UserDataRadioButtonPanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ProjectRadioButtonPanel);
            this.Controls.Add(this.UserSettingDataCheckBox);
            this.Controls.Add(this.UserPartCheckBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.UserRelationDataCheckBox);
            this.Controls.Add(this.ProjectTreeView);
            this.Controls.Add(this.UserAxisCheckBox);
            this.Controls.Add(this.UserLiDataCheckBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.UserTableDataCheckBox);
            this.Controls.Add(this.TemplateTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.ShowIcon = false;
            this.Text = "导入数据";
            this.Shown += new System.EventHandler(this.ImportForm_Shown);
            this.UserDataRadioButtonPanel.ResumeLayout(false);
            this.UserDataRadioButtonPanel.PerformLayout();
            this.ProjectRadioButtonPanel.ResumeLayout(false);
            this.ProjectRadioButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
