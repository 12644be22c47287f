using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class SetDefaultOriginalRecordTableForm
    {
        private IContainer components = null;

        private ListBox TableListBox;
        private Panel BottomPanel;
        private Button SubmitButton;
        private AxCELL50Lib.AxCell Cell1;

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
            this.TableListBox = new ListBox();
            this.BottomPanel = new Panel();
            this.SubmitButton = new Button();
            this.Cell1 = new AxCELL50Lib.AxCell();
            this.BottomPanel.SuspendLayout();
            ((ISupportInitialize)(this.Cell1)).BeginInit();
            this.SuspendLayout();
            // 
            // TableListBox
            // 
            this.TableListBox.Dock = DockStyle.Left;
            this.TableListBox.IntegralHeight = false;
            this.TableListBox.ItemHeight = 12;
            this.TableListBox.Location = new Point(0, 0);
            this.TableListBox.Name = "TableListBox";
            this.TableListBox.Size = new Size(200, 526);
            this.TableListBox.TabIndex = 0;
            this.TableListBox.SelectedIndexChanged += new System.EventHandler(this.TableListBox_SelectedIndexChanged);
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.SubmitButton);
            this.BottomPanel.Dock = DockStyle.Bottom;
            this.BottomPanel.Location = new Point(0, 526);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new Size(907, 35);
            this.BottomPanel.TabIndex = 2;
            // 
            // SubmitButton
            // 
            this.SubmitButton.BackColor = Color.FromArgb(37, 146, 224);
            this.SubmitButton.FlatStyle = FlatStyle.Popup;
            this.SubmitButton.ForeColor = SystemColors.ButtonHighlight;
            this.SubmitButton.Location = new Point(200, 4);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new Size(147, 25);
            this.SubmitButton.TabIndex = 0;
            this.SubmitButton.Text = "使用该表格";
            this.SubmitButton.UseVisualStyleBackColor = false;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // Cell1
            // 
            this.Cell1.Dock = DockStyle.Fill;
            this.Cell1.Enabled = true;
            this.Cell1.Location = new Point(200, 0);
            this.Cell1.Name = "Cell1";
            this.Cell1.Size = new Size(707, 526);
            this.Cell1.TabIndex = 1;
            // 
            // SetDefaultOriginalRecordTableForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(907, 561);
            this.Controls.Add(this.Cell1);
            this.Controls.Add(this.TableListBox);
            this.Controls.Add(this.BottomPanel);
            this.MinimizeBox = false;
            this.Name = "SetDefaultOriginalRecordTableForm";
            this.ShowIcon = false;
            this.Text = "选择原始记录表格";
            this.Shown += new System.EventHandler(this.SetDefaultOriginalRecordTableForm_Shown);
            this.BottomPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.Cell1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
