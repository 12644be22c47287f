using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxCELL50Lib;

namespace FENSATRA.App.v2.Forms
{
    partial class TemplateEditorForm
    {
        private IContainer components = null;

        private ToolStrip Tool;
        private ToolStripButton ToolOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ToolAddChild;
        private ToolStripButton ToolAddSibling;
        private ToolStripButton ToolProperty;
        private ToolStripButton ToolDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ToolMoveUp;
        private ToolStripButton ToolMoveDown;
        private ToolStripButton ToolMoveLeft;
        private ToolStripButton ToolMoveRight;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton ToolSave;
        private SplitContainer SplitContainer1;
        private TreeView InfoTreeView;
        private AxCell Cell;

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
            this.Tool = new ToolStrip();
            this.ToolOpen = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.ToolAddChild = new ToolStripButton();
            this.ToolAddSibling = new ToolStripButton();
            this.ToolProperty = new ToolStripButton();
            this.ToolDelete = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.ToolMoveUp = new ToolStripButton();
            this.ToolMoveDown = new ToolStripButton();
            this.ToolMoveLeft = new ToolStripButton();
            this.ToolMoveRight = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.ToolSave = new ToolStripButton();
            this.SplitContainer1 = new SplitContainer();
            this.InfoTreeView = new TreeView();
            this.Cell = new AxCell();
            this.Tool.SuspendLayout();
            ((ISupportInitialize)(this.SplitContainer1)).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.Cell)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.Items.AddRange(new ToolStripItem[] {
            this.ToolOpen,
            this.toolStripSeparator1,
            this.ToolAddChild,
            this.ToolAddSibling,
            this.ToolProperty,
            this.ToolDelete,
            this.toolStripSeparator2,
            this.ToolMoveUp,
            this.ToolMoveDown,
            this.ToolMoveLeft,
            this.ToolMoveRight,
            this.toolStripSeparator3,
            this.ToolSave});
            this.Tool.Location = new Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Size = new Size(1000, 25);
            this.Tool.TabIndex = 0;
            // 
            // ToolOpen
            // 
            this.ToolOpen.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolOpen.Name = "ToolOpen";
            this.ToolOpen.Text = "打开";
            this.ToolOpen.Click += new System.EventHandler(this.ToolOpen_Click);
            // 
            // ToolAddChild
            // 
            this.ToolAddChild.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolAddChild.Name = "ToolAddChild";
            this.ToolAddChild.Text = "新建下级";
            this.ToolAddChild.Click += new System.EventHandler(this.ToolAddChild_Click);
            // 
            // ToolAddSibling
            // 
            this.ToolAddSibling.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolAddSibling.Name = "ToolAddSibling";
            this.ToolAddSibling.Text = "新建同级";
            this.ToolAddSibling.Click += new System.EventHandler(this.ToolAddSibling_Click);
            // 
            // ToolProperty
            // 
            this.ToolProperty.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolProperty.Name = "ToolProperty";
            this.ToolProperty.Text = "属性";
            this.ToolProperty.Click += new System.EventHandler(this.ToolProperty_Click);
            // 
            // ToolDelete
            // 
            this.ToolDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolDelete.Name = "ToolDelete";
            this.ToolDelete.Text = "删除";
            this.ToolDelete.Click += new System.EventHandler(this.ToolDelete_Click);
            // 
            // ToolMoveUp
            // 
            this.ToolMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolMoveUp.Name = "ToolMoveUp";
            this.ToolMoveUp.Text = "上移";
            this.ToolMoveUp.Click += new System.EventHandler(this.ToolMoveUp_Click);
            // 
            // ToolMoveDown
            // 
            this.ToolMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolMoveDown.Name = "ToolMoveDown";
            this.ToolMoveDown.Text = "下移";
            this.ToolMoveDown.Click += new System.EventHandler(this.ToolMoveDown_Click);
            // 
            // ToolMoveLeft
            // 
            this.ToolMoveLeft.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolMoveLeft.Name = "ToolMoveLeft";
            this.ToolMoveLeft.Text = "移左";
            this.ToolMoveLeft.Click += new System.EventHandler(this.ToolMoveLeft_Click);
            // 
            // ToolMoveRight
            // 
            this.ToolMoveRight.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolMoveRight.Name = "ToolMoveRight";
            this.ToolMoveRight.Text = "移右";
            this.ToolMoveRight.Click += new System.EventHandler(this.ToolMoveRight_Click);
            // 
            // ToolSave
            // 
            this.ToolSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolSave.Name = "ToolSave";
            this.ToolSave.Text = "保存表格";
            this.ToolSave.Click += new System.EventHandler(this.ToolSave_Click);
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.Dock = DockStyle.Fill;
            this.SplitContainer1.Location = new Point(0, 25);
            this.SplitContainer1.Name = "SplitContainer1";
            this.SplitContainer1.Panel1.Controls.Add(this.InfoTreeView);
            this.SplitContainer1.Panel2.Controls.Add(this.Cell);
            this.SplitContainer1.Size = new Size(1000, 675);
            this.SplitContainer1.SplitterDistance = 260;
            this.SplitContainer1.TabIndex = 1;
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.Dock = DockStyle.Fill;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.LabelEdit = true;
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.TabIndex = 0;
            this.InfoTreeView.BeforeSelect += new TreeViewCancelEventHandler(this.InfoTreeView_BeforeSelect);
            this.InfoTreeView.AfterSelect += new TreeViewEventHandler(this.InfoTreeView_AfterSelect);
            this.InfoTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(this.InfoTreeView_AfterLabelEdit);
            this.InfoTreeView.KeyDown += new KeyEventHandler(this.InfoTreeView_KeyDown);
            // 
            // Cell
            // 
            this.Cell.Dock = DockStyle.Fill;
            this.Cell.Name = "Cell";
            this.Cell.TabIndex = 0;
            // 
            // TemplateEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.SplitContainer1);
            this.Controls.Add(this.Tool);
            this.Name = "TemplateEditorForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "模板编辑器";
            this.FormClosing += new FormClosingEventHandler(this.TemplateEditorForm_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitContainer1)).EndInit();
            this.SplitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.Cell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
