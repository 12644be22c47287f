using System.Windows.Forms;
using NY.Common.Utils;
namespace FENSATRA.App.Forms.Dialogs.Project
{
    partial class ProjectsManagerDialog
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LocalDataGridView = new System.Windows.Forms.DataGridView();
            this.LocalDataGridViewName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalDataGridViewUpdateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalDataGridViewOpen = new System.Windows.Forms.DataGridViewLinkColumn();
            this.LocalDataGridViewDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.OpenOtherProjectButton = new System.Windows.Forms.Button();
            this.ImportProjectesFromUDiskButton = new System.Windows.Forms.Button();
            this.OpenProjectesFolderButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.OpenProjecteBackFolderButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LocalDataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // LocalDataGridView
            // 
            this.LocalDataGridView.AllowUserToAddRows = false;
            this.LocalDataGridView.AllowUserToDeleteRows = false;
            this.LocalDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.LocalDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocalDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.LocalDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.LocalDataGridView.ColumnHeadersHeight = 30;
            this.LocalDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.LocalDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LocalDataGridViewName,
            this.LocalDataGridViewUpdateTime,
            this.LocalDataGridViewOpen,
            this.LocalDataGridViewDelete});
            this.LocalDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LocalDataGridView.EnableHeadersVisualStyles = false;
            this.LocalDataGridView.Location = new System.Drawing.Point(10, 5);
            this.LocalDataGridView.Name = "LocalDataGridView";
            this.LocalDataGridView.ReadOnly = true;
            this.LocalDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.LocalDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LocalDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.LocalDataGridView.RowTemplate.Height = 30;
            this.LocalDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LocalDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LocalDataGridView.Size = new System.Drawing.Size(764, 404);
            this.LocalDataGridView.TabIndex = 1;
            this.LocalDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LocalDataGridView_CellContentClick);
            this.LocalDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LocalDataGridView_CellDoubleClick);
            // 
            // LocalDataGridViewName
            // 
            this.LocalDataGridViewName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LocalDataGridViewName.DataPropertyName = "Name";
            this.LocalDataGridViewName.HeaderText = "工程名称";
            this.LocalDataGridViewName.Name = "LocalDataGridViewName";
            this.LocalDataGridViewName.ReadOnly = true;
            this.LocalDataGridViewName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // LocalDataGridViewUpdateTime
            // 
            this.LocalDataGridViewUpdateTime.DataPropertyName = "UpdateTime";
            this.LocalDataGridViewUpdateTime.HeaderText = "修改时间";
            this.LocalDataGridViewUpdateTime.MinimumWidth = 150;
            this.LocalDataGridViewUpdateTime.Name = "LocalDataGridViewUpdateTime";
            this.LocalDataGridViewUpdateTime.ReadOnly = true;
            this.LocalDataGridViewUpdateTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridViewUpdateTime.Width = 150;
            // 
            // LocalDataGridViewOpen
            // 
            this.LocalDataGridViewOpen.HeaderText = "打开";
            this.LocalDataGridViewOpen.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.LocalDataGridViewOpen.MinimumWidth = 100;
            this.LocalDataGridViewOpen.Name = "LocalDataGridViewOpen";
            this.LocalDataGridViewOpen.ReadOnly = true;
            this.LocalDataGridViewOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridViewOpen.Text = "打开";
            this.LocalDataGridViewOpen.UseColumnTextForLinkValue = true;
            this.LocalDataGridViewOpen.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // LocalDataGridViewDelete
            // 
            this.LocalDataGridViewDelete.HeaderText = "删除";
            this.LocalDataGridViewDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.LocalDataGridViewDelete.MinimumWidth = 100;
            this.LocalDataGridViewDelete.Name = "LocalDataGridViewDelete";
            this.LocalDataGridViewDelete.ReadOnly = true;
            this.LocalDataGridViewDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LocalDataGridViewDelete.Text = "删除";
            this.LocalDataGridViewDelete.UseColumnTextForLinkValue = true;
            this.LocalDataGridViewDelete.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LocalDataGridView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 42);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.panel1.Size = new System.Drawing.Size(784, 419);
            this.panel1.TabIndex = 2;
            // 
            // OpenOtherProjectButton
            // 
            this.OpenOtherProjectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenOtherProjectButton.AutoSize = true;
            this.OpenOtherProjectButton.Location = new System.Drawing.Point(707, 10);
            this.OpenOtherProjectButton.Name = "OpenOtherProjectButton";
            this.OpenOtherProjectButton.Size = new System.Drawing.Size(65, 23);
            this.OpenOtherProjectButton.TabIndex = 3;
            this.OpenOtherProjectButton.Text = "打开";
            this.OpenOtherProjectButton.UseVisualStyleBackColor = true;
            this.OpenOtherProjectButton.Click += new System.EventHandler(this.OpenOtherProjectButton_Click);
            // 
            // ImportProjectesFromUDiskButton
            // 
            this.ImportProjectesFromUDiskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportProjectesFromUDiskButton.AutoSize = true;
            this.ImportProjectesFromUDiskButton.Location = new System.Drawing.Point(394, 10);
            this.ImportProjectesFromUDiskButton.Name = "ImportProjectesFromUDiskButton";
            this.ImportProjectesFromUDiskButton.Size = new System.Drawing.Size(117, 23);
            this.ImportProjectesFromUDiskButton.TabIndex = 4;
            this.ImportProjectesFromUDiskButton.Text = "从那云U盘导入工程";
            this.ImportProjectesFromUDiskButton.UseVisualStyleBackColor = true;
            this.ImportProjectesFromUDiskButton.Click += new System.EventHandler(this.ImportProjectesFromUDiskButton_Click);
            // 
            // OpenProjectesFolderButton
            // 
            this.OpenProjectesFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenProjectesFolderButton.Location = new System.Drawing.Point(523, 10);
            this.OpenProjectesFolderButton.Name = "OpenProjectesFolderButton";
            this.OpenProjectesFolderButton.Size = new System.Drawing.Size(84, 23);
            this.OpenProjectesFolderButton.TabIndex = 5;
            this.OpenProjectesFolderButton.Text = "工程目录";
            this.OpenProjectesFolderButton.UseVisualStyleBackColor = true;
            this.OpenProjectesFolderButton.Click += new System.EventHandler(this.OpenProjectesFolderButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.OpenProjecteBackFolderButton);
            this.panel2.Controls.Add(this.ImportProjectesFromUDiskButton);
            this.panel2.Controls.Add(this.OpenProjectesFolderButton);
            this.panel2.Controls.Add(this.OpenOtherProjectButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(784, 42);
            this.panel2.TabIndex = 6;
            // 
            // OpenProjecteBackFolderButton
            // 
            this.OpenProjecteBackFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenProjecteBackFolderButton.Location = new System.Drawing.Point(617, 10);
            this.OpenProjecteBackFolderButton.Name = "OpenProjecteBackFolderButton";
            this.OpenProjecteBackFolderButton.Size = new System.Drawing.Size(84, 23);
            this.OpenProjecteBackFolderButton.TabIndex = 6;
            this.OpenProjecteBackFolderButton.Text = "备份目录";
            this.OpenProjecteBackFolderButton.UseVisualStyleBackColor = true;
            this.OpenProjecteBackFolderButton.Click += new System.EventHandler(this.OpenProjecteBackFolderButton_Click);
            // 
            // ProjectsManagerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectsManagerDialog";
            this.ShowIcon = false;
            this.Text = "我的工程";
            this.Shown += new System.EventHandler(this.ProjectsManagerDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.LocalDataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridView LocalDataGridView;
        private Panel panel1;
        private Button OpenOtherProjectButton;
        private Button ImportProjectesFromUDiskButton;
        private Button OpenProjectesFolderButton;
        private DataGridViewTextBoxColumn LocalDataGridViewName;
        private DataGridViewTextBoxColumn LocalDataGridViewUpdateTime;
        private DataGridViewLinkColumn LocalDataGridViewOpen;
        private DataGridViewLinkColumn LocalDataGridViewDelete;
        private Panel panel2;
        private Button OpenProjecteBackFolderButton;
    }
}
