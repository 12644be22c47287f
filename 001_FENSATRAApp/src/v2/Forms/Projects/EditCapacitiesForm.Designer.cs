using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class EditCapacitiesForm
    {
        private IContainer components = null;

        private DataGridView CapacityGridView;
        private DataGridViewTextBoxColumn CapacityGridView_Name;
        private DataGridViewTextBoxColumn CapacityGridView_Amount;
        private DataGridViewTextBoxColumn CapacityGridView_Unit;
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
            this.CapacityGridView = new DataGridView();
            this.CapacityGridView_Name = new DataGridViewTextBoxColumn();
            this.CapacityGridView_Amount = new DataGridViewTextBoxColumn();
            this.CapacityGridView_Unit = new DataGridViewTextBoxColumn();
            this.BottomPanel = new Panel();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            ((ISupportInitialize)(this.CapacityGridView)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CapacityGridView
            // 
            this.CapacityGridView.AllowUserToAddRows = false;
            this.CapacityGridView.AllowUserToDeleteRows = false;
            this.CapacityGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.CapacityGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.CapacityGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.CapacityGridView_Name,
            this.CapacityGridView_Amount,
            this.CapacityGridView_Unit});
            this.CapacityGridView.Dock = DockStyle.Fill;
            this.CapacityGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.CapacityGridView.Location = new Point(0, 0);
            this.CapacityGridView.MultiSelect = false;
            this.CapacityGridView.Name = "CapacityGridView";
            this.CapacityGridView.RowHeadersVisible = false;
            this.CapacityGridView.RowTemplate.Height = 24;
            this.CapacityGridView.Size = new Size(384, 226);
            this.CapacityGridView.TabIndex = 0;
            // 
            // CapacityGridView_Name
            // 
            this.CapacityGridView_Name.HeaderText = "部位";
            this.CapacityGridView_Name.Name = "CapacityGridView_Name";
            this.CapacityGridView_Name.ReadOnly = true;
            // 
            // CapacityGridView_Amount
            // 
            this.CapacityGridView_Amount.HeaderText = "数量";
            this.CapacityGridView_Amount.Name = "CapacityGridView_Amount";
            // 
            // CapacityGridView_Unit
            // 
            this.CapacityGridView_Unit.HeaderText = "单位";
            this.CapacityGridView_Unit.Name = "CapacityGridView_Unit";
            this.CapacityGridView_Unit.ReadOnly = true;
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.OKButton);
            this.BottomPanel.Controls.Add(this.CloseButton);
            this.BottomPanel.Dock = DockStyle.Bottom;
            this.BottomPanel.Location = new Point(0, 226);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new Size(384, 35);
            this.BottomPanel.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(216, 5);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new Point(297, 5);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "取消";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // EditCapacitiesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 261);
            this.Controls.Add(this.CapacityGridView);
            this.Controls.Add(this.BottomPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCapacitiesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "检验批容量";
            ((ISupportInitialize)(this.CapacityGridView)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
