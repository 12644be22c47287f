namespace FENSATRA.App.v2.Forms.Common
{
    partial class SearchDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDialog));
            this.TabControl = new System.Windows.Forms.TabControl();
            this.SearchTabPage = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SearchScopeForNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.SearchScopeForTableRadioButton = new System.Windows.Forms.RadioButton();
            this.TemplateSearchRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectSearchRadioButton = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CloseSearchButton = new System.Windows.Forms.Button();
            this.SearchButton = new System.Windows.Forms.Button();
            this.SearchKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ReplaceTabPage = new System.Windows.Forms.TabPage();
            this.ProjectReplaceRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ReplaceMatchFullRadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaceMatchFuzzyRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ChildNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.SiblingNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.AllNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.AllTableRadioButton = new System.Windows.Forms.RadioButton();
            this.ChildTableRadioButton = new System.Windows.Forms.RadioButton();
            this.SiblingTableRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrentTableRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectReplaceDescriptLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CloseReplaceButton = new System.Windows.Forms.Button();
            this.ReplaceButton = new System.Windows.Forms.Button();
            this.ReplaceToWrodsComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ReplaceKeywordsComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.OptionPanel = new System.Windows.Forms.Panel();
            this.ResultPanel = new System.Windows.Forms.Panel();
            this.ResultListPanel = new System.Windows.Forms.Panel();
            this.InfoTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.ResultTopPanel = new System.Windows.Forms.Panel();
            this.ResultTitle = new System.Windows.Forms.Label();
            this.TabControl.SuspendLayout();
            this.SearchTabPage.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ReplaceTabPage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.OptionPanel.SuspendLayout();
            this.ResultPanel.SuspendLayout();
            this.ResultListPanel.SuspendLayout();
            this.ResultTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.SearchTabPage);
            this.TabControl.Controls.Add(this.ReplaceTabPage);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(380, 300);
            this.TabControl.TabIndex = 1;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // SearchTabPage
            // 
            this.SearchTabPage.Controls.Add(this.panel3);
            this.SearchTabPage.Controls.Add(this.TemplateSearchRadioButton);
            this.SearchTabPage.Controls.Add(this.ProjectSearchRadioButton);
            this.SearchTabPage.Controls.Add(this.panel2);
            this.SearchTabPage.Controls.Add(this.SearchKeyComboBox);
            this.SearchTabPage.Controls.Add(this.label2);
            this.SearchTabPage.Controls.Add(this.label1);
            this.SearchTabPage.Location = new System.Drawing.Point(4, 22);
            this.SearchTabPage.Name = "SearchTabPage";
            this.SearchTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SearchTabPage.Size = new System.Drawing.Size(372, 274);
            this.SearchTabPage.TabIndex = 0;
            this.SearchTabPage.Text = "查找";
            this.SearchTabPage.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.SearchScopeForNodeRadioButton);
            this.panel3.Controls.Add(this.SearchScopeForTableRadioButton);
            this.panel3.Location = new System.Drawing.Point(86, 84);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(164, 28);
            this.panel3.TabIndex = 18;
            // 
            // SearchScopeForNodeRadioButton
            // 
            this.SearchScopeForNodeRadioButton.AutoSize = true;
            this.SearchScopeForNodeRadioButton.Checked = true;
            this.SearchScopeForNodeRadioButton.Location = new System.Drawing.Point(3, 3);
            this.SearchScopeForNodeRadioButton.Name = "SearchScopeForNodeRadioButton";
            this.SearchScopeForNodeRadioButton.Size = new System.Drawing.Size(71, 16);
            this.SearchScopeForNodeRadioButton.TabIndex = 3;
            this.SearchScopeForNodeRadioButton.TabStop = true;
            this.SearchScopeForNodeRadioButton.Text = "表格名称";
            this.SearchScopeForNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // SearchScopeForTableRadioButton
            // 
            this.SearchScopeForTableRadioButton.AutoSize = true;
            this.SearchScopeForTableRadioButton.Location = new System.Drawing.Point(80, 3);
            this.SearchScopeForTableRadioButton.Name = "SearchScopeForTableRadioButton";
            this.SearchScopeForTableRadioButton.Size = new System.Drawing.Size(71, 16);
            this.SearchScopeForTableRadioButton.TabIndex = 4;
            this.SearchScopeForTableRadioButton.Text = "表格内容";
            this.SearchScopeForTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // TemplateSearchRadioButton
            // 
            this.TemplateSearchRadioButton.AutoSize = true;
            this.TemplateSearchRadioButton.Checked = true;
            this.TemplateSearchRadioButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TemplateSearchRadioButton.Location = new System.Drawing.Point(189, 17);
            this.TemplateSearchRadioButton.Name = "TemplateSearchRadioButton";
            this.TemplateSearchRadioButton.Size = new System.Drawing.Size(88, 16);
            this.TemplateSearchRadioButton.TabIndex = 17;
            this.TemplateSearchRadioButton.TabStop = true;
            this.TemplateSearchRadioButton.Text = "模板中查找";
            this.TemplateSearchRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProjectSearchRadioButton
            // 
            this.ProjectSearchRadioButton.AutoSize = true;
            this.ProjectSearchRadioButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProjectSearchRadioButton.Location = new System.Drawing.Point(86, 17);
            this.ProjectSearchRadioButton.Name = "ProjectSearchRadioButton";
            this.ProjectSearchRadioButton.Size = new System.Drawing.Size(88, 16);
            this.ProjectSearchRadioButton.TabIndex = 16;
            this.ProjectSearchRadioButton.Text = "工程中查找";
            this.ProjectSearchRadioButton.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CloseSearchButton);
            this.panel2.Controls.Add(this.SearchButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 241);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(366, 30);
            this.panel2.TabIndex = 15;
            // 
            // CloseSearchButton
            // 
            this.CloseSearchButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseSearchButton.Location = new System.Drawing.Point(195, 3);
            this.CloseSearchButton.Name = "CloseSearchButton";
            this.CloseSearchButton.Size = new System.Drawing.Size(75, 26);
            this.CloseSearchButton.TabIndex = 11;
            this.CloseSearchButton.Text = "关闭";
            this.CloseSearchButton.UseVisualStyleBackColor = true;
            this.CloseSearchButton.Click += new System.EventHandler(this.CloseSearchButton_Click);
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new System.Drawing.Point(108, 3);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(75, 25);
            this.SearchButton.TabIndex = 5;
            this.SearchButton.Text = "查找";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // SearchKeyComboBox
            // 
            this.SearchKeyComboBox.FormattingEnabled = true;
            this.SearchKeyComboBox.Location = new System.Drawing.Point(86, 54);
            this.SearchKeyComboBox.Name = "SearchKeyComboBox";
            this.SearchKeyComboBox.Size = new System.Drawing.Size(260, 20);
            this.SearchKeyComboBox.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "查找范围：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找内容：";
            // 
            // ReplaceTabPage
            // 
            this.ReplaceTabPage.Controls.Add(this.ProjectReplaceRadioButton);
            this.ReplaceTabPage.Controls.Add(this.groupBox4);
            this.ReplaceTabPage.Controls.Add(this.groupBox3);
            this.ReplaceTabPage.Controls.Add(this.ProjectReplaceDescriptLabel);
            this.ReplaceTabPage.Controls.Add(this.panel1);
            this.ReplaceTabPage.Controls.Add(this.ReplaceToWrodsComboBox);
            this.ReplaceTabPage.Controls.Add(this.label4);
            this.ReplaceTabPage.Controls.Add(this.ReplaceKeywordsComboBox);
            this.ReplaceTabPage.Controls.Add(this.label3);
            this.ReplaceTabPage.Location = new System.Drawing.Point(4, 22);
            this.ReplaceTabPage.Name = "ReplaceTabPage";
            this.ReplaceTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ReplaceTabPage.Size = new System.Drawing.Size(372, 274);
            this.ReplaceTabPage.TabIndex = 1;
            this.ReplaceTabPage.Text = "替换";
            this.ReplaceTabPage.UseVisualStyleBackColor = true;
            // 
            // ProjectReplaceRadioButton
            // 
            this.ProjectReplaceRadioButton.AutoSize = true;
            this.ProjectReplaceRadioButton.Checked = true;
            this.ProjectReplaceRadioButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProjectReplaceRadioButton.Location = new System.Drawing.Point(86, 17);
            this.ProjectReplaceRadioButton.Name = "ProjectReplaceRadioButton";
            this.ProjectReplaceRadioButton.Size = new System.Drawing.Size(88, 16);
            this.ProjectReplaceRadioButton.TabIndex = 29;
            this.ProjectReplaceRadioButton.TabStop = true;
            this.ProjectReplaceRadioButton.Text = "工程中替换";
            this.ProjectReplaceRadioButton.UseVisualStyleBackColor = true;
            this.ProjectReplaceRadioButton.CheckedChanged += new System.EventHandler(this.ProjectReplaceRadioButton_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ReplaceMatchFullRadioButton);
            this.groupBox4.Controls.Add(this.ReplaceMatchFuzzyRadioButton);
            this.groupBox4.Location = new System.Drawing.Point(255, 114);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(91, 100);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "匹配类型";
            // 
            // ReplaceMatchFullRadioButton
            // 
            this.ReplaceMatchFullRadioButton.AutoSize = true;
            this.ReplaceMatchFullRadioButton.Checked = true;
            this.ReplaceMatchFullRadioButton.Location = new System.Drawing.Point(11, 22);
            this.ReplaceMatchFullRadioButton.Name = "ReplaceMatchFullRadioButton";
            this.ReplaceMatchFullRadioButton.Size = new System.Drawing.Size(71, 16);
            this.ReplaceMatchFullRadioButton.TabIndex = 24;
            this.ReplaceMatchFullRadioButton.TabStop = true;
            this.ReplaceMatchFullRadioButton.Text = "完全匹配";
            this.ReplaceMatchFullRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReplaceMatchFuzzyRadioButton
            // 
            this.ReplaceMatchFuzzyRadioButton.AutoSize = true;
            this.ReplaceMatchFuzzyRadioButton.Location = new System.Drawing.Point(11, 48);
            this.ReplaceMatchFuzzyRadioButton.Name = "ReplaceMatchFuzzyRadioButton";
            this.ReplaceMatchFuzzyRadioButton.Size = new System.Drawing.Size(71, 16);
            this.ReplaceMatchFuzzyRadioButton.TabIndex = 25;
            this.ReplaceMatchFuzzyRadioButton.Text = "部分匹配";
            this.ReplaceMatchFuzzyRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ChildNodeRadioButton);
            this.groupBox3.Controls.Add(this.SiblingNodeRadioButton);
            this.groupBox3.Controls.Add(this.AllNodeRadioButton);
            this.groupBox3.Controls.Add(this.AllTableRadioButton);
            this.groupBox3.Controls.Add(this.ChildTableRadioButton);
            this.groupBox3.Controls.Add(this.SiblingTableRadioButton);
            this.groupBox3.Controls.Add(this.CurrentTableRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(22, 114);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(210, 100);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "替换范围";
            // 
            // ChildNodeRadioButton
            // 
            this.ChildNodeRadioButton.AutoSize = true;
            this.ChildNodeRadioButton.Location = new System.Drawing.Point(112, 41);
            this.ChildNodeRadioButton.Name = "ChildNodeRadioButton";
            this.ChildNodeRadioButton.Size = new System.Drawing.Size(95, 16);
            this.ChildNodeRadioButton.TabIndex = 6;
            this.ChildNodeRadioButton.Text = "下级表格名称";
            this.ChildNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // SiblingNodeRadioButton
            // 
            this.SiblingNodeRadioButton.AutoSize = true;
            this.SiblingNodeRadioButton.Location = new System.Drawing.Point(112, 21);
            this.SiblingNodeRadioButton.Name = "SiblingNodeRadioButton";
            this.SiblingNodeRadioButton.Size = new System.Drawing.Size(95, 16);
            this.SiblingNodeRadioButton.TabIndex = 5;
            this.SiblingNodeRadioButton.Text = "同级表格名称";
            this.SiblingNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // AllNodeRadioButton
            // 
            this.AllNodeRadioButton.AutoSize = true;
            this.AllNodeRadioButton.Location = new System.Drawing.Point(112, 59);
            this.AllNodeRadioButton.Name = "AllNodeRadioButton";
            this.AllNodeRadioButton.Size = new System.Drawing.Size(95, 16);
            this.AllNodeRadioButton.TabIndex = 4;
            this.AllNodeRadioButton.Text = "所有表格名称";
            this.AllNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // AllTableRadioButton
            // 
            this.AllTableRadioButton.AutoSize = true;
            this.AllTableRadioButton.Location = new System.Drawing.Point(11, 77);
            this.AllTableRadioButton.Name = "AllTableRadioButton";
            this.AllTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.AllTableRadioButton.TabIndex = 3;
            this.AllTableRadioButton.Text = "所有表格内容";
            this.AllTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // ChildTableRadioButton
            // 
            this.ChildTableRadioButton.AutoSize = true;
            this.ChildTableRadioButton.Location = new System.Drawing.Point(11, 58);
            this.ChildTableRadioButton.Name = "ChildTableRadioButton";
            this.ChildTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.ChildTableRadioButton.TabIndex = 2;
            this.ChildTableRadioButton.Text = "下级表格内容";
            this.ChildTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // SiblingTableRadioButton
            // 
            this.SiblingTableRadioButton.AutoSize = true;
            this.SiblingTableRadioButton.Location = new System.Drawing.Point(11, 39);
            this.SiblingTableRadioButton.Name = "SiblingTableRadioButton";
            this.SiblingTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.SiblingTableRadioButton.TabIndex = 1;
            this.SiblingTableRadioButton.Text = "同级表格内容";
            this.SiblingTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // CurrentTableRadioButton
            // 
            this.CurrentTableRadioButton.AutoSize = true;
            this.CurrentTableRadioButton.Checked = true;
            this.CurrentTableRadioButton.Location = new System.Drawing.Point(11, 20);
            this.CurrentTableRadioButton.Name = "CurrentTableRadioButton";
            this.CurrentTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.CurrentTableRadioButton.TabIndex = 0;
            this.CurrentTableRadioButton.TabStop = true;
            this.CurrentTableRadioButton.Text = "选中表格内容";
            this.CurrentTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProjectReplaceDescriptLabel
            // 
            this.ProjectReplaceDescriptLabel.AutoSize = true;
            this.ProjectReplaceDescriptLabel.ForeColor = System.Drawing.Color.Red;
            this.ProjectReplaceDescriptLabel.Location = new System.Drawing.Point(57, 36);
            this.ProjectReplaceDescriptLabel.Name = "ProjectReplaceDescriptLabel";
            this.ProjectReplaceDescriptLabel.Size = new System.Drawing.Size(293, 12);
            this.ProjectReplaceDescriptLabel.TabIndex = 26;
            this.ProjectReplaceDescriptLabel.Text = "工程基本信息请到工程概况里替换（工程->工程概况）";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseReplaceButton);
            this.panel1.Controls.Add(this.ReplaceButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 241);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(366, 30);
            this.panel1.TabIndex = 14;
            // 
            // CloseReplaceButton
            // 
            this.CloseReplaceButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseReplaceButton.Location = new System.Drawing.Point(195, 3);
            this.CloseReplaceButton.Name = "CloseReplaceButton";
            this.CloseReplaceButton.Size = new System.Drawing.Size(75, 26);
            this.CloseReplaceButton.TabIndex = 12;
            this.CloseReplaceButton.Text = "关闭";
            this.CloseReplaceButton.UseVisualStyleBackColor = true;
            this.CloseReplaceButton.Click += new System.EventHandler(this.CloseReplaceButton_Click);
            // 
            // ReplaceButton
            // 
            this.ReplaceButton.Location = new System.Drawing.Point(108, 3);
            this.ReplaceButton.Name = "ReplaceButton";
            this.ReplaceButton.Size = new System.Drawing.Size(75, 25);
            this.ReplaceButton.TabIndex = 10;
            this.ReplaceButton.Text = "替换";
            this.ReplaceButton.UseVisualStyleBackColor = true;
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // ReplaceToWrodsComboBox
            // 
            this.ReplaceToWrodsComboBox.FormattingEnabled = true;
            this.ReplaceToWrodsComboBox.Location = new System.Drawing.Point(86, 82);
            this.ReplaceToWrodsComboBox.Name = "ReplaceToWrodsComboBox";
            this.ReplaceToWrodsComboBox.Size = new System.Drawing.Size(260, 20);
            this.ReplaceToWrodsComboBox.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "替换为：";
            // 
            // ReplaceKeywordsComboBox
            // 
            this.ReplaceKeywordsComboBox.FormattingEnabled = true;
            this.ReplaceKeywordsComboBox.Location = new System.Drawing.Point(86, 54);
            this.ReplaceKeywordsComboBox.Name = "ReplaceKeywordsComboBox";
            this.ReplaceKeywordsComboBox.Size = new System.Drawing.Size(260, 20);
            this.ReplaceKeywordsComboBox.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "替换内容：";
            // 
            // OptionPanel
            // 
            this.OptionPanel.Controls.Add(this.TabControl);
            this.OptionPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.OptionPanel.Location = new System.Drawing.Point(5, 5);
            this.OptionPanel.Name = "OptionPanel";
            this.OptionPanel.Size = new System.Drawing.Size(380, 300);
            this.OptionPanel.TabIndex = 2;
            // 
            // ResultPanel
            // 
            this.ResultPanel.Controls.Add(this.ResultListPanel);
            this.ResultPanel.Controls.Add(this.ResultTopPanel);
            this.ResultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultPanel.Location = new System.Drawing.Point(385, 5);
            this.ResultPanel.Name = "ResultPanel";
            this.ResultPanel.Size = new System.Drawing.Size(195, 300);
            this.ResultPanel.TabIndex = 3;
            // 
            // ResultListPanel
            // 
            this.ResultListPanel.Controls.Add(this.InfoTreeView);
            this.ResultListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultListPanel.Location = new System.Drawing.Point(0, 20);
            this.ResultListPanel.Name = "ResultListPanel";
            this.ResultListPanel.Padding = new System.Windows.Forms.Padding(5);
            this.ResultListPanel.Size = new System.Drawing.Size(195, 280);
            this.ResultListPanel.TabIndex = 1;
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.AllowDrop = true;
            this.InfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.InfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.InfoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.ImageIndex = 0;
            this.InfoTreeView.ImageList = this.TreeViewNodeImageList;
            this.InfoTreeView.Location = new System.Drawing.Point(5, 5);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new System.Drawing.Size(185, 270);
            this.InfoTreeView.TabIndex = 4;
            this.InfoTreeView.TreeNodeSigleClick += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeSigleClickHandle(this.InfoTreeView_TreeNodeSigleClick);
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
            // 
            // ResultTopPanel
            // 
            this.ResultTopPanel.Controls.Add(this.ResultTitle);
            this.ResultTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ResultTopPanel.Location = new System.Drawing.Point(0, 0);
            this.ResultTopPanel.Name = "ResultTopPanel";
            this.ResultTopPanel.Size = new System.Drawing.Size(195, 20);
            this.ResultTopPanel.TabIndex = 0;
            // 
            // ResultTitle
            // 
            this.ResultTitle.AutoSize = true;
            this.ResultTitle.Location = new System.Drawing.Point(8, 6);
            this.ResultTitle.Name = "ResultTitle";
            this.ResultTitle.Size = new System.Drawing.Size(41, 12);
            this.ResultTitle.TabIndex = 0;
            this.ResultTitle.Text = "查找到";
            // 
            // SearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 310);
            this.Controls.Add(this.ResultPanel);
            this.Controls.Add(this.OptionPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.Text = "查找/替换";
            this.Shown += new System.EventHandler(this.SearchDialog_Shown);
            this.TabControl.ResumeLayout(false);
            this.SearchTabPage.ResumeLayout(false);
            this.SearchTabPage.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ReplaceTabPage.ResumeLayout(false);
            this.ReplaceTabPage.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.OptionPanel.ResumeLayout(false);
            this.ResultPanel.ResumeLayout(false);
            this.ResultListPanel.ResumeLayout(false);
            this.ResultTopPanel.ResumeLayout(false);
            this.ResultTopPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage SearchTabPage;
        private System.Windows.Forms.TabPage ReplaceTabPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton SearchScopeForTableRadioButton;
        private System.Windows.Forms.RadioButton SearchScopeForNodeRadioButton;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.ComboBox SearchKeyComboBox;
        private System.Windows.Forms.Button ReplaceButton;
        private System.Windows.Forms.ComboBox ReplaceKeywordsComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ReplaceToWrodsComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button CloseSearchButton;
        private System.Windows.Forms.Button CloseReplaceButton;
        private System.Windows.Forms.RadioButton ReplaceMatchFuzzyRadioButton;
        private System.Windows.Forms.Label ProjectReplaceDescriptLabel;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton ReplaceMatchFullRadioButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ChildNodeRadioButton;
        private System.Windows.Forms.RadioButton SiblingNodeRadioButton;
        private System.Windows.Forms.RadioButton AllNodeRadioButton;
        private System.Windows.Forms.RadioButton AllTableRadioButton;
        private System.Windows.Forms.RadioButton ChildTableRadioButton;
        private System.Windows.Forms.RadioButton SiblingTableRadioButton;
        private System.Windows.Forms.RadioButton CurrentTableRadioButton;
        private System.Windows.Forms.RadioButton TemplateSearchRadioButton;
        private System.Windows.Forms.RadioButton ProjectSearchRadioButton;
        private System.Windows.Forms.RadioButton ProjectReplaceRadioButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel OptionPanel;
        private System.Windows.Forms.Panel ResultPanel;
        private System.Windows.Forms.Panel ResultListPanel;
        private System.Windows.Forms.Panel ResultTopPanel;
        private NY.Common.WinForm.UserControls.MyTreeView InfoTreeView;
        private System.Windows.Forms.Label ResultTitle;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
    }
}
