// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Forms.EditFormV2 layout): written from its callers.
namespace NY.Cell.Forms
{
    partial class EditFormV2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Cell = new AxCELL50Lib.AxCell();
            this.Cell2 = new AxCELL50Lib.AxCell();
            this.CellSplitContainer = new System.Windows.Forms.SplitContainer();
            this.Tool1ToolStrip = new System.Windows.Forms.ToolStrip();
            this.Tool2ToolStrip = new System.Windows.Forms.ToolStrip();
            this.SheetToolStrip = new System.Windows.Forms.ToolStrip();
            this.SheetComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.InsertSheetButton = new System.Windows.Forms.ToolStripButton("插入工作表", null, this.InsertSheetButton_Click);
            this.CopySheetButton = new System.Windows.Forms.ToolStripButton("复制工作表", null, this.CopySheetButton_Click);
            this.DeleteSheetButton = new System.Windows.Forms.ToolStripButton("删除工作表", null, this.DeleteSheetButton_Click);
            this.DefaultContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CellSplitContainer.Panel1.SuspendLayout();
            this.CellSplitContainer.Panel2.SuspendLayout();
            this.CellSplitContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // Tool1ToolStrip：编辑
            //
            this.Tool1ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                new System.Windows.Forms.ToolStripButton("撤销", null, (s, e) => this.UnDo()),
                new System.Windows.Forms.ToolStripButton("重做", null, (s, e) => this.ReDo()),
                new System.Windows.Forms.ToolStripSeparator(),
                new System.Windows.Forms.ToolStripButton("剪切", null, (s, e) => this.Cut()),
                new System.Windows.Forms.ToolStripButton("复制", null, (s, e) => this.Copy()),
                new System.Windows.Forms.ToolStripButton("粘贴", null, (s, e) => this.Paste()),
                new System.Windows.Forms.ToolStripSeparator(),
                new System.Windows.Forms.ToolStripButton("插入图片", null, (s, e) => this.AddImageFromFile()),
                new System.Windows.Forms.ToolStripButton("清除", null, (s, e) => this.ClearCellAll())});
            //
            // Tool2ToolStrip：设计
            //
            this.Tool2ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                new System.Windows.Forms.ToolStripButton("单元格属性", null, (s, e) => this.Cell.CellPropertyDlg())});
            //
            // SheetToolStrip：工作表
            //
            this.SheetToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SheetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SheetComboBox.SelectedIndexChanged += new System.EventHandler(this.SheetComboBox_SelectedIndexChanged);
            this.SheetToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.SheetComboBox, this.InsertSheetButton, this.CopySheetButton, this.DeleteSheetButton});
            //
            // DefaultContextMenuStrip
            //
            this.DefaultContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                new System.Windows.Forms.ToolStripMenuItem("剪切", null, (s, e) => this.Cut()),
                new System.Windows.Forms.ToolStripMenuItem("复制", null, (s, e) => this.Copy()),
                new System.Windows.Forms.ToolStripMenuItem("粘贴", null, (s, e) => this.Paste()),
                new System.Windows.Forms.ToolStripMenuItem("清除内容", null, (s, e) => this.ClearCellText())});
            //
            // CellSplitContainer：上为表格，下为2级表格
            //
            this.CellSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CellSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.CellSplitContainer.Panel2Collapsed = true;
            this.CellSplitContainer.Panel1.Controls.Add(this.Cell);
            this.CellSplitContainer.Panel2.Controls.Add(this.Cell2);
            this.Cell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cell.Name = "Cell";
            this.Cell2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cell2.Name = "Cell2";
            //
            // EditFormV2
            //
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.CellSplitContainer);
            this.Controls.Add(this.SheetToolStrip);
            this.Controls.Add(this.Tool2ToolStrip);
            this.Controls.Add(this.Tool1ToolStrip);
            this.Name = "EditFormV2";
            this.Text = "表格";
            this.CellSplitContainer.Panel1.ResumeLayout(false);
            this.CellSplitContainer.Panel2.ResumeLayout(false);
            this.CellSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected AxCELL50Lib.AxCell Cell;
        private AxCELL50Lib.AxCell Cell2;
        private System.Windows.Forms.SplitContainer CellSplitContainer;
        private System.Windows.Forms.ToolStrip Tool1ToolStrip;
        private System.Windows.Forms.ToolStrip Tool2ToolStrip;
        private System.Windows.Forms.ToolStrip SheetToolStrip;
        private System.Windows.Forms.ToolStripComboBox SheetComboBox;
        private System.Windows.Forms.ToolStripButton InsertSheetButton;
        private System.Windows.Forms.ToolStripButton CopySheetButton;
        private System.Windows.Forms.ToolStripButton DeleteSheetButton;
        private System.Windows.Forms.ContextMenuStrip DefaultContextMenuStrip;
    }
}
