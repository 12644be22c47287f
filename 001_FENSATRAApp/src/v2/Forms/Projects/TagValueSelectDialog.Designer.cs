using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    partial class TagValueSelectDialog
    {
        private IContainer components = null;

        private Label TagNameLabel;
        private ListBox ValueListBox;
        private TextBox ContentTextBox;
        private Button AddButton;
        private Button DeleteButton;
        private Button OKButton;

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
            this.TagNameLabel = new Label();
            this.ValueListBox = new ListBox();
            this.ContentTextBox = new TextBox();
            this.AddButton = new Button();
            this.DeleteButton = new Button();
            this.OKButton = new Button();
            this.SuspendLayout();
            // 
            // TagNameLabel
            // 
            this.TagNameLabel.AutoEllipsis = true;
            this.TagNameLabel.Location = new Point(12, 9);
            this.TagNameLabel.Name = "TagNameLabel";
            this.TagNameLabel.Size = new Size(440, 20);
            this.TagNameLabel.TabIndex = 0;
            // 
            // ValueListBox
            // 
            this.ValueListBox.HorizontalScrollbar = true;
            this.ValueListBox.ItemHeight = 12;
            this.ValueListBox.Location = new Point(12, 32);
            this.ValueListBox.Name = "ValueListBox";
            this.ValueListBox.Size = new Size(440, 220);
            this.ValueListBox.TabIndex = 1;
            this.ValueListBox.SelectedIndexChanged += new System.EventHandler(this.ValueListBox_SelectedIndexChanged);
            this.ValueListBox.DoubleClick += new System.EventHandler(this.ValueListBox_DoubleClick);
            // 
            // ContentTextBox
            // 
            this.ContentTextBox.Location = new Point(12, 262);
            this.ContentTextBox.Multiline = true;
            this.ContentTextBox.Name = "ContentTextBox";
            this.ContentTextBox.ScrollBars = ScrollBars.Vertical;
            this.ContentTextBox.Size = new Size(440, 60);
            this.ContentTextBox.TabIndex = 2;
            // 
            // AddButton
            // 
            this.AddButton.Location = new Point(12, 332);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(90, 25);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = "添加到常用值";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new Point(108, 332);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new Size(90, 25);
            this.DeleteButton.TabIndex = 4;
            this.DeleteButton.Text = "删除选中值";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(377, 332);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 25);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // TagValueSelectDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 369);
            this.Controls.Add(this.TagNameLabel);
            this.Controls.Add(this.ValueListBox);
            this.Controls.Add(this.ContentTextBox);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TagValueSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "选择填写内容";
            this.Shown += new System.EventHandler(this.TagValueSelectDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
