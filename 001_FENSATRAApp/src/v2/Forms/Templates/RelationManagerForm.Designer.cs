using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Templates
{
    partial class RelationManagerForm
    {
        private IContainer components = null;

        private Label MainTableLabel;
        private Label TipsLabel;
        private DataGridView TableGridView;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn FolderNameColumn;
        private DataGridViewTextBoxColumn DateDifferColumn;
        private Button DeleteButton;
        private Button SaveButton;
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
            this.MainTableLabel = new Label();
            this.TipsLabel = new Label();
            this.TableGridView = new DataGridView();
            this.NameColumn = new DataGridViewTextBoxColumn();
            this.FolderNameColumn = new DataGridViewTextBoxColumn();
            this.DateDifferColumn = new DataGridViewTextBoxColumn();
            this.DeleteButton = new Button();
            this.SaveButton = new Button();
            this.CloseButton = new Button();
            ((ISupportInitialize)(this.TableGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainTableLabel
            // 
            this.MainTableLabel.AutoEllipsis = true;
            this.MainTableLabel.Location = new Point(12, 9);
            this.MainTableLabel.Name = "MainTableLabel";
            this.MainTableLabel.Size = new Size(376, 20);
            this.MainTableLabel.TabIndex = 0;
            // 
            // TipsLabel
            // 
            this.TipsLabel.ForeColor = Color.Gray;
            this.TipsLabel.Location = new Point(12, 30);
            this.TipsLabel.Name = "TipsLabel";
            this.TipsLabel.Size = new Size(376, 20);
            this.TipsLabel.TabIndex = 1;
            this.TipsLabel.Text = "在模板树上右键“加入关联”或双击表格，添加关联表格";
            // 
            // TableGridView
            // 
            this.TableGridView.AllowUserToAddRows = false;
            this.TableGridView.AllowUserToDeleteRows = false;
            this.TableGridView.AllowUserToResizeRows = false;
            this.TableGridView.BackgroundColor = SystemColors.Window;
            this.TableGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TableGridView.Columns.AddRange(new DataGridViewColumn[] { this.NameColumn, this.FolderNameColumn, this.DateDifferColumn });
            this.TableGridView.Location = new Point(12, 53);
            this.TableGridView.MultiSelect = false;
            this.TableGridView.Name = "TableGridView";
            this.TableGridView.RowHeadersVisible = false;
            this.TableGridView.RowTemplate.Height = 23;
            this.TableGridView.Size = new Size(376, 300);
            this.TableGridView.TabIndex = 2;
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "关联表格";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 190;
            // 
            // FolderNameColumn
            // 
            this.FolderNameColumn.HeaderText = "文件夹名称";
            this.FolderNameColumn.Name = "FolderNameColumn";
            this.FolderNameColumn.Width = 100;
            // 
            // DateDifferColumn
            // 
            this.DateDifferColumn.HeaderText = "日期差(天)";
            this.DateDifferColumn.Name = "DateDifferColumn";
            this.DateDifferColumn.Width = 80;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new Point(12, 363);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new Size(50, 25);
            this.DeleteButton.TabIndex = 3;
            this.DeleteButton.Text = "删除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new Point(232, 363);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new Size(75, 25);
            this.SaveButton.TabIndex = 4;
            this.SaveButton.Text = "保存";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(313, 363);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "关闭";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // RelationManagerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 400);
            this.Controls.Add(this.MainTableLabel);
            this.Controls.Add(this.TipsLabel);
            this.Controls.Add(this.TableGridView);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelationManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "设置关联表格";
            this.Shown += new System.EventHandler(this.RelationManagerForm_Shown);
            this.FormClosed += new FormClosedEventHandler(this.RelationManagerForm_FormClosed);
            ((ISupportInitialize)(this.TableGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
