using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class SelectLiForm
    {
        private IContainer components = null;

        private DataGridView TableGridView;
        private Panel panel3;
        private Panel panel1;
        private Button SubmitButton;
        private Panel panel2;
        private AxCELL50Lib.AxCell Cell1;
        private DataGridViewTextBoxColumn TableGridView_Name;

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
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectLiForm));
            this.TableGridView = new DataGridView();
            this.panel3 = new Panel();
            this.SubmitButton = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.Cell1 = new AxCELL50Lib.AxCell();
            this.TableGridView_Name = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.TableGridView)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.Cell1)).BeginInit();
            this.SuspendLayout();
            // 
            // TableGridView
            // 
            this.TableGridView.AllowUserToAddRows = false;
            this.TableGridView.AllowUserToDeleteRows = false;
            this.TableGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.TableGridView.BorderStyle = BorderStyle.None;
            this.TableGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.TableGridView.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.TableGridView.ColumnHeadersHeight = 26;
            this.TableGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.TableGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.TableGridView_Name});
            this.TableGridView.Dock = DockStyle.Fill;
            this.TableGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.TableGridView.EnableHeadersVisualStyles = false;
            this.TableGridView.Location = new Point(0, 0);
            this.TableGridView.MultiSelect = false;
            this.TableGridView.Name = "TableGridView";
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.TableGridView.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.TableGridView.RowHeadersVisible = false;
            this.TableGridView.RowHeadersWidth = 21;
            rowsStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.TableGridView.RowsDefaultCellStyle = rowsStyle;
            this.TableGridView.RowTemplate.Height = 24;
            this.TableGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.TableGridView.Size = new Size(150, 526);
            this.TableGridView.TabIndex = 4;
            this.TableGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.TableGridView_CellFormatting);
            this.TableGridView.SelectionChanged += new System.EventHandler(this.TableGridView_SelectionChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.SubmitButton);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 526);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(907, 35);
            this.panel3.TabIndex = 2;
            // 
            // SubmitButton
            // 
            this.SubmitButton.BackColor = Color.FromArgb(37, 146, 224);
            this.SubmitButton.FlatStyle = FlatStyle.Popup;
            this.SubmitButton.ForeColor = SystemColors.ButtonHighlight;
            this.SubmitButton.Location = new Point(150, 4);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new Size(147, 25);
            this.SubmitButton.TabIndex = 11;
            this.SubmitButton.Text = "载入该示例";
            this.SubmitButton.UseVisualStyleBackColor = false;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.TableGridView);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(150, 526);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Cell1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(150, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(757, 526);
            this.panel2.TabIndex = 6;
            // 
            // Cell1
            // 
            this.Cell1.Dock = DockStyle.Fill;
            this.Cell1.Enabled = true;
            this.Cell1.Location = new Point(0, 0);
            this.Cell1.Name = "Cell1";
            this.Cell1.OcxState = ((AxHost.State)(resources.GetObject("Cell1.OcxState")));
            this.Cell1.Size = new Size(757, 526);
            this.Cell1.TabIndex = 0;
            // 
            // TableGridView_Name
            // 
            this.TableGridView_Name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.TableGridView_Name.HeaderText = "名称";
            this.TableGridView_Name.Name = "TableGridView_Name";
            this.TableGridView_Name.ReadOnly = true;
            // 
            // SelectLiForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(907, 561);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.MinimizeBox = false;
            this.Name = "SelectLiForm";
            this.ShowIcon = false;
            this.Text = "载入示例";
            this.Shown += new System.EventHandler(this.SetDefaultOriginalRecordTableForm_Shown);
            ((ISupportInitialize)(this.TableGridView)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.Cell1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
