namespace FENSATRA.App.v2.Forms.CellSetting
{
    partial class JianV4SettingForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JianV4SettingForm));
            this.PartPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PartSettingGridView = new System.Windows.Forms.DataGridView();
            this.PartSettingGridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PartSettingGridView_TotalSetting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PartSettingGridView_CheckAmountSetting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PartSettingGridView_RandomSetting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PartTopPanel = new System.Windows.Forms.Panel();
            this.PartProjectNameLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.splitLable1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ClearTotalColLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SamplingColumnLabel = new System.Windows.Forms.Label();
            this.SamplingColumnTextBox = new System.Windows.Forms.TextBox();
            this.ProjectTopPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.CheckResultColumnTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CheckRecordColumnTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.MinCheckAmountColumnTextBox = new System.Windows.Forms.TextBox();
            this.CheckAmountColumnTextBox = new System.Windows.Forms.TextBox();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CapacityPositionTextBox = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_EditTotalAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EditCheckAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EditRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.DataPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ProjectPanel = new System.Windows.Forms.Panel();
            this.ProjectListPanel = new System.Windows.Forms.Panel();
            this.ProjectGridView = new System.Windows.Forms.DataGridView();
            this.ProjectGridView_RowNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProjectGridView_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProjectGridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProjectGridView_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.SaveButton = new System.Windows.Forms.Button();
            this.PartManagerButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.PartPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartSettingGridView)).BeginInit();
            this.PartTopPanel.SuspendLayout();
            this.ProjectTopPanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ProjectPanel.SuspendLayout();
            this.ProjectListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).BeginInit();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PartPanel
            // 
            this.PartPanel.Controls.Add(this.panel2);
            this.PartPanel.Controls.Add(this.PartTopPanel);
            this.PartPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PartPanel.Location = new System.Drawing.Point(0, 0);
            this.PartPanel.Margin = new System.Windows.Forms.Padding(0);
            this.PartPanel.Name = "PartPanel";
            this.PartPanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.PartPanel.Size = new System.Drawing.Size(443, 339);
            this.PartPanel.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PartSettingGridView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(438, 313);
            this.panel2.TabIndex = 3;
            // 
            // PartSettingGridView
            // 
            this.PartSettingGridView.AllowUserToAddRows = false;
            this.PartSettingGridView.AllowUserToDeleteRows = false;
            this.PartSettingGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.PartSettingGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PartSettingGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PartSettingGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.PartSettingGridView.ColumnHeadersHeight = 24;
            this.PartSettingGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.PartSettingGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PartSettingGridView_Name,
            this.PartSettingGridView_TotalSetting,
            this.PartSettingGridView_CheckAmountSetting,
            this.PartSettingGridView_RandomSetting});
            this.PartSettingGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PartSettingGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.PartSettingGridView.EnableHeadersVisualStyles = false;
            this.PartSettingGridView.Location = new System.Drawing.Point(0, 0);
            this.PartSettingGridView.Name = "PartSettingGridView";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PartSettingGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.PartSettingGridView.RowHeadersWidth = 21;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PartSettingGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.PartSettingGridView.RowTemplate.Height = 24;
            this.PartSettingGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PartSettingGridView.Size = new System.Drawing.Size(438, 313);
            this.PartSettingGridView.TabIndex = 1;
            this.PartSettingGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.PartSettingGridView_CellFormatting);
            this.PartSettingGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.PartSettingGridView_CellMouseClick);
            this.PartSettingGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.PartSettingGridView_CellMouseDoubleClick);
            this.PartSettingGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PartSettingGridView_KeyDown);
            // 
            // PartSettingGridView_Name
            // 
            this.PartSettingGridView_Name.DataPropertyName = "Name";
            this.PartSettingGridView_Name.HeaderText = "名称";
            this.PartSettingGridView_Name.Name = "PartSettingGridView_Name";
            this.PartSettingGridView_Name.ReadOnly = true;
            // 
            // PartSettingGridView_TotalSetting
            // 
            this.PartSettingGridView_TotalSetting.HeaderText = "样本总数";
            this.PartSettingGridView_TotalSetting.Name = "PartSettingGridView_TotalSetting";
            this.PartSettingGridView_TotalSetting.ReadOnly = true;
            // 
            // PartSettingGridView_CheckAmountSetting
            // 
            this.PartSettingGridView_CheckAmountSetting.HeaderText = "抽样数量";
            this.PartSettingGridView_CheckAmountSetting.Name = "PartSettingGridView_CheckAmountSetting";
            this.PartSettingGridView_CheckAmountSetting.ReadOnly = true;
            // 
            // PartSettingGridView_RandomSetting
            // 
            this.PartSettingGridView_RandomSetting.HeaderText = "随机数";
            this.PartSettingGridView_RandomSetting.Name = "PartSettingGridView_RandomSetting";
            this.PartSettingGridView_RandomSetting.ReadOnly = true;
            // 
            // PartTopPanel
            // 
            this.PartTopPanel.Controls.Add(this.PartProjectNameLabel);
            this.PartTopPanel.Controls.Add(this.label9);
            this.PartTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PartTopPanel.Location = new System.Drawing.Point(0, 0);
            this.PartTopPanel.Name = "PartTopPanel";
            this.PartTopPanel.Size = new System.Drawing.Size(438, 26);
            this.PartTopPanel.TabIndex = 2;
            // 
            // PartProjectNameLabel
            // 
            this.PartProjectNameLabel.AutoSize = true;
            this.PartProjectNameLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PartProjectNameLabel.Location = new System.Drawing.Point(63, 7);
            this.PartProjectNameLabel.Name = "PartProjectNameLabel";
            this.PartProjectNameLabel.Size = new System.Drawing.Size(26, 12);
            this.PartProjectNameLabel.TabIndex = 1;
            this.PartProjectNameLabel.Text = "...";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(0, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "部位设置";
            // 
            // splitLable1
            // 
            this.splitLable1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitLable1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitLable1.Location = new System.Drawing.Point(0, 35);
            this.splitLable1.Name = "splitLable1";
            this.splitLable1.Size = new System.Drawing.Size(884, 2);
            this.splitLable1.TabIndex = 87;
            this.splitLable1.Text = " ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(348, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 77;
            this.label6.Text = "结果列";
            // 
            // ClearTotalColLinkLabel
            // 
            this.ClearTotalColLinkLabel.AutoSize = true;
            this.ClearTotalColLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.ClearTotalColLinkLabel.Location = new System.Drawing.Point(508, 13);
            this.ClearTotalColLinkLabel.Name = "ClearTotalColLinkLabel";
            this.ClearTotalColLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.ClearTotalColLinkLabel.TabIndex = 84;
            this.ClearTotalColLinkLabel.TabStop = true;
            this.ClearTotalColLinkLabel.Text = "清除";
            this.ClearTotalColLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClearTotalColLinkLabel_LinkClicked);
            // 
            // SamplingColumnLabel
            // 
            this.SamplingColumnLabel.AutoSize = true;
            this.SamplingColumnLabel.Location = new System.Drawing.Point(434, 12);
            this.SamplingColumnLabel.Name = "SamplingColumnLabel";
            this.SamplingColumnLabel.Size = new System.Drawing.Size(41, 12);
            this.SamplingColumnLabel.TabIndex = 83;
            this.SamplingColumnLabel.Text = "样本列";
            // 
            // SamplingColumnTextBox
            // 
            this.SamplingColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SamplingColumnTextBox.Location = new System.Drawing.Point(475, 9);
            this.SamplingColumnTextBox.Name = "SamplingColumnTextBox";
            this.SamplingColumnTextBox.ReadOnly = true;
            this.SamplingColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.SamplingColumnTextBox.TabIndex = 6;
            // 
            // ProjectTopPanel
            // 
            this.ProjectTopPanel.Controls.Add(this.label7);
            this.ProjectTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProjectTopPanel.Location = new System.Drawing.Point(0, 0);
            this.ProjectTopPanel.Name = "ProjectTopPanel";
            this.ProjectTopPanel.Size = new System.Drawing.Size(427, 26);
            this.ProjectTopPanel.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(0, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 12);
            this.label7.TabIndex = 89;
            this.label7.Text = "项目设置";
            // 
            // CheckResultColumnTextBox
            // 
            this.CheckResultColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckResultColumnTextBox.Location = new System.Drawing.Point(389, 8);
            this.CheckResultColumnTextBox.Name = "CheckResultColumnTextBox";
            this.CheckResultColumnTextBox.ReadOnly = true;
            this.CheckResultColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.CheckResultColumnTextBox.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(263, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 75;
            this.label5.Text = "记录列";
            // 
            // CheckRecordColumnTextBox
            // 
            this.CheckRecordColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckRecordColumnTextBox.Location = new System.Drawing.Point(304, 8);
            this.CheckRecordColumnTextBox.Name = "CheckRecordColumnTextBox";
            this.CheckRecordColumnTextBox.ReadOnly = true;
            this.CheckRecordColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.CheckRecordColumnTextBox.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(180, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 73;
            this.label4.Text = "实际列";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(100, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 71;
            this.label3.Text = "最小列";
            // 
            // MinCheckAmountColumnTextBox
            // 
            this.MinCheckAmountColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MinCheckAmountColumnTextBox.Location = new System.Drawing.Point(141, 7);
            this.MinCheckAmountColumnTextBox.Name = "MinCheckAmountColumnTextBox";
            this.MinCheckAmountColumnTextBox.ReadOnly = true;
            this.MinCheckAmountColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.MinCheckAmountColumnTextBox.TabIndex = 2;
            // 
            // CheckAmountColumnTextBox
            // 
            this.CheckAmountColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckAmountColumnTextBox.Location = new System.Drawing.Point(222, 8);
            this.CheckAmountColumnTextBox.Name = "CheckAmountColumnTextBox";
            this.CheckAmountColumnTextBox.ReadOnly = true;
            this.CheckAmountColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.CheckAmountColumnTextBox.TabIndex = 3;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.dataGridViewComboBoxColumn1.HeaderText = "单位";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "㎡",
            "*",
            "樘",
            "个",
            "间",
            "件"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 70;
            // 
            // CapacityPositionTextBox
            // 
            this.CapacityPositionTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CapacityPositionTextBox.ForeColor = System.Drawing.Color.Green;
            this.CapacityPositionTextBox.Location = new System.Drawing.Point(61, 7);
            this.CapacityPositionTextBox.Name = "CapacityPositionTextBox";
            this.CapacityPositionTextBox.ReadOnly = true;
            this.CapacityPositionTextBox.Size = new System.Drawing.Size(30, 19);
            this.CapacityPositionTextBox.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_EditTotalAmount,
            this.Menu_EditCheckAmount,
            this.Menu_EditRandom});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 70);
            // 
            // Menu_EditTotalAmount
            // 
            this.Menu_EditTotalAmount.Name = "Menu_EditTotalAmount";
            this.Menu_EditTotalAmount.Size = new System.Drawing.Size(148, 22);
            this.Menu_EditTotalAmount.Text = "设置样本容量";
            this.Menu_EditTotalAmount.Click += new System.EventHandler(this.Menu_EditTotalAmount_Click);
            // 
            // Menu_EditCheckAmount
            // 
            this.Menu_EditCheckAmount.Name = "Menu_EditCheckAmount";
            this.Menu_EditCheckAmount.Size = new System.Drawing.Size(148, 22);
            this.Menu_EditCheckAmount.Text = "设置抽样数";
            this.Menu_EditCheckAmount.Click += new System.EventHandler(this.Menu_EditCheckAmount_Click);
            // 
            // Menu_EditRandom
            // 
            this.Menu_EditRandom.Name = "Menu_EditRandom";
            this.Menu_EditRandom.Size = new System.Drawing.Size(148, 22);
            this.Menu_EditRandom.Text = "设置随机数";
            this.Menu_EditRandom.Click += new System.EventHandler(this.Menu_EditRandom_Click);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.splitContainer1);
            this.DataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataPanel.Location = new System.Drawing.Point(0, 37);
            this.DataPanel.Name = "DataPanel";
            this.DataPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.DataPanel.Size = new System.Drawing.Size(884, 344);
            this.DataPanel.TabIndex = 9;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(5, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.PartPanel);
            this.splitContainer1.Panel2.Controls.Add(this.ProjectPanel);
            this.splitContainer1.Size = new System.Drawing.Size(874, 339);
            this.splitContainer1.SplitterDistance = 443;
            this.splitContainer1.TabIndex = 3;
            // 
            // ProjectPanel
            // 
            this.ProjectPanel.Controls.Add(this.ProjectListPanel);
            this.ProjectPanel.Controls.Add(this.ProjectTopPanel);
            this.ProjectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectPanel.Location = new System.Drawing.Point(0, 0);
            this.ProjectPanel.Name = "ProjectPanel";
            this.ProjectPanel.Size = new System.Drawing.Size(427, 339);
            this.ProjectPanel.TabIndex = 2;
            // 
            // ProjectListPanel
            // 
            this.ProjectListPanel.Controls.Add(this.ProjectGridView);
            this.ProjectListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectListPanel.Location = new System.Drawing.Point(0, 26);
            this.ProjectListPanel.Name = "ProjectListPanel";
            this.ProjectListPanel.Size = new System.Drawing.Size(427, 313);
            this.ProjectListPanel.TabIndex = 10;
            // 
            // ProjectGridView
            // 
            this.ProjectGridView.AllowUserToAddRows = false;
            this.ProjectGridView.AllowUserToDeleteRows = false;
            this.ProjectGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ProjectGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProjectGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ProjectGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.ProjectGridView.ColumnHeadersHeight = 24;
            this.ProjectGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ProjectGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProjectGridView_RowNumber,
            this.ProjectGridView_Type,
            this.ProjectGridView_Name,
            this.ProjectGridView_Number});
            this.ProjectGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ProjectGridView.EnableHeadersVisualStyles = false;
            this.ProjectGridView.Location = new System.Drawing.Point(0, 0);
            this.ProjectGridView.Name = "ProjectGridView";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ProjectGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.ProjectGridView.RowHeadersWidth = 21;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ProjectGridView.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.ProjectGridView.RowTemplate.Height = 24;
            this.ProjectGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ProjectGridView.Size = new System.Drawing.Size(427, 313);
            this.ProjectGridView.TabIndex = 0;
            this.ProjectGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ProjectGridView_CellFormatting);
            this.ProjectGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ProjectGridView_CellMouseClick);
            this.ProjectGridView.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.ProjectGridView_CellStateChanged);
            this.ProjectGridView.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.ProjectGridView_RowStateChanged);
            this.ProjectGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectGridView_KeyDown);
            // 
            // ProjectGridView_RowNumber
            // 
            this.ProjectGridView_RowNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ProjectGridView_RowNumber.DefaultCellStyle = dataGridViewCellStyle8;
            this.ProjectGridView_RowNumber.FillWeight = 77.15737F;
            this.ProjectGridView_RowNumber.HeaderText = "所在行";
            this.ProjectGridView_RowNumber.Name = "ProjectGridView_RowNumber";
            this.ProjectGridView_RowNumber.ReadOnly = true;
            this.ProjectGridView_RowNumber.Width = 50;
            // 
            // ProjectGridView_Type
            // 
            this.ProjectGridView_Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ProjectGridView_Type.DefaultCellStyle = dataGridViewCellStyle9;
            this.ProjectGridView_Type.FillWeight = 249.7373F;
            this.ProjectGridView_Type.HeaderText = "项目类型";
            this.ProjectGridView_Type.Name = "ProjectGridView_Type";
            this.ProjectGridView_Type.ReadOnly = true;
            this.ProjectGridView_Type.Width = 80;
            // 
            // ProjectGridView_Name
            // 
            this.ProjectGridView_Name.DataPropertyName = "Name";
            this.ProjectGridView_Name.FillWeight = 99.94739F;
            this.ProjectGridView_Name.HeaderText = "项目名称";
            this.ProjectGridView_Name.Name = "ProjectGridView_Name";
            // 
            // ProjectGridView_Number
            // 
            this.ProjectGridView_Number.DataPropertyName = "Number";
            this.ProjectGridView_Number.FillWeight = 66.63159F;
            this.ProjectGridView_Number.HeaderText = "编号";
            this.ProjectGridView_Number.Name = "ProjectGridView_Number";
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.SaveButton);
            this.TopPanel.Controls.Add(this.PartManagerButton);
            this.TopPanel.Controls.Add(this.ClearButton);
            this.TopPanel.Controls.Add(this.splitLable1);
            this.TopPanel.Controls.Add(this.ClearTotalColLinkLabel);
            this.TopPanel.Controls.Add(this.SamplingColumnLabel);
            this.TopPanel.Controls.Add(this.SamplingColumnTextBox);
            this.TopPanel.Controls.Add(this.label6);
            this.TopPanel.Controls.Add(this.CheckResultColumnTextBox);
            this.TopPanel.Controls.Add(this.label5);
            this.TopPanel.Controls.Add(this.CheckRecordColumnTextBox);
            this.TopPanel.Controls.Add(this.label4);
            this.TopPanel.Controls.Add(this.CheckAmountColumnTextBox);
            this.TopPanel.Controls.Add(this.label3);
            this.TopPanel.Controls.Add(this.MinCheckAmountColumnTextBox);
            this.TopPanel.Controls.Add(this.CapacityPositionTextBox);
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(884, 37);
            this.TopPanel.TabIndex = 8;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveButton.ForeColor = System.Drawing.Color.White;
            this.SaveButton.Location = new System.Drawing.Point(817, 6);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(63, 26);
            this.SaveButton.TabIndex = 10;
            this.SaveButton.Text = "保存设置";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // PartManagerButton
            // 
            this.PartManagerButton.Location = new System.Drawing.Point(549, 7);
            this.PartManagerButton.Name = "PartManagerButton";
            this.PartManagerButton.Size = new System.Drawing.Size(75, 23);
            this.PartManagerButton.TabIndex = 89;
            this.PartManagerButton.Text = "部位管理";
            this.PartManagerButton.UseVisualStyleBackColor = true;
            this.PartManagerButton.Click += new System.EventHandler(this.PartManagerButton_Click);
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.BackColor = System.Drawing.Color.DarkGray;
            this.ClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ClearButton.ForeColor = System.Drawing.Color.Black;
            this.ClearButton.Location = new System.Drawing.Point(748, 6);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(63, 26);
            this.ClearButton.TabIndex = 88;
            this.ClearButton.Text = "清空设置";
            this.ClearButton.UseVisualStyleBackColor = false;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "容量坐标";
            // 
            // BottomPanel
            // 
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 381);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(884, 30);
            this.BottomPanel.TabIndex = 12;
            this.BottomPanel.Visible = false;
            // 
            // JianV4SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 411);
            this.Controls.Add(this.DataPanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.BottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "JianV4SettingForm";
            this.Text = "检验批设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JianV4SettingForm_FormClosing);
            this.Shown += new System.EventHandler(this.JianV4SettingForm_Shown);
            this.PartPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PartSettingGridView)).EndInit();
            this.PartTopPanel.ResumeLayout(false);
            this.PartTopPanel.PerformLayout();
            this.ProjectTopPanel.ResumeLayout(false);
            this.ProjectTopPanel.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.DataPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ProjectPanel.ResumeLayout(false);
            this.ProjectListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel PartPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView PartSettingGridView;
        private System.Windows.Forms.Panel PartTopPanel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label splitLable1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel ClearTotalColLinkLabel;
        private System.Windows.Forms.Label SamplingColumnLabel;
        private System.Windows.Forms.TextBox SamplingColumnTextBox;
        private System.Windows.Forms.Panel ProjectTopPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox CheckResultColumnTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CheckRecordColumnTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox MinCheckAmountColumnTextBox;
        private System.Windows.Forms.TextBox CheckAmountColumnTextBox;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.TextBox CapacityPositionTextBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditTotalAmount;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditCheckAmount;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditRandom;
        private System.Windows.Forms.Panel DataPanel;
        private System.Windows.Forms.Panel ProjectPanel;
        private System.Windows.Forms.Panel ProjectListPanel;
        private System.Windows.Forms.DataGridView ProjectGridView;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProjectGridView_RowNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProjectGridView_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProjectGridView_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProjectGridView_Number;
        private System.Windows.Forms.Button PartManagerButton;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label PartProjectNameLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartSettingGridView_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartSettingGridView_TotalSetting;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartSettingGridView_CheckAmountSetting;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartSettingGridView_RandomSetting;
    }
}
