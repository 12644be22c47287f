/*
 * Lists an AddInModel's sub-items as checkable tree nodes and hands the IDs of the checked ones to
 * a callback. The constructor stores the model and callback and shows the model's name. The nodes
 * are built in the Shown handler, and each starts checked, with its icon picked by IconName from
 * the image list keys. The OK button collects the IDs of the checked top-level nodes in display
 * order, calls the callback once and closes the form. No other path in this form calls the
 * callback.
 */
using NY.Common.Extensions;
using NY.Common.WinForm.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Templates
{
    public class RelationAddInForm : Form
    {
        /// <summary>
        /// Receives the array of checked sub-item IDs, which may be empty.
        /// </summary>
        private Action<string[]> _addInHandler;
        private AddInModel _model;

        private Panel panel1;
        private Panel panel2;
        private Button OKButton;
        private MyTreeView InfoTreeView;
        private ImageList TreeViewNodeImageList;
        private Label MainTableNameLabel;
        private GroupBox groupBox1;
        private IContainer components = null;

        public RelationAddInForm(AddInModel model, Action<string[]> addInHandler) 
        {
            _model = model;
            _addInHandler = addInHandler;
            InitializeComponent();
            MainTableNameLabel.Text = model.Name;
            InfoTreeView.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The SubInfo is kept in Tag so the OK handler can read its Id back from the node.
        /// </summary>
        TreeNode MappingSubInfoNode(AddInModel.SubInfo info)
        {
            var node = new TreeNode();
            node.Text = info.Name;
            node.Tag = info;
            var imageKey = info.IconName;
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
            return node;
        }

        private void RelationAddInForm_Shown(object sender, EventArgs e)
        {
            // A null SubInfos leaves the tree empty, so OK then passes an empty array.
            if (_model.SubInfos != null)
            {
                foreach (var info in _model.SubInfos)
                {
                    // Nodes start checked, so the user unchecks the items to leave out.
                    MappingSubInfoNode(info).AddTo(InfoTreeView).Checked = true;
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            var infoIds = new List<string>();
            // Only top-level nodes are visited, which covers everything here because nodes are
            // only ever added at the top level.
            foreach (TreeNode node in InfoTreeView.Nodes)
            {
                if (node.Checked)
                {
                    // The cast holds because every node's Tag is set to a SubInfo in
                    // MappingSubInfoNode.
                    var info = (AddInModel.SubInfo)node.Tag;
                    infoIds.Add(info.Id);
                }
            }
            _addInHandler(infoIds.ToArray());
            Close();
        }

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
            components = new Container();
            var resources = new ComponentResourceManager(typeof(RelationAddInForm));
            panel1 = new Panel();
            MainTableNameLabel = new Label();
            OKButton = new Button();
            panel2 = new Panel();
            groupBox1 = new GroupBox();
            InfoTreeView = new MyTreeView();
            TreeViewNodeImageList = new ImageList(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(MainTableNameLabel);
            panel1.Controls.Add(OKButton);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(478, 26);
            panel1.TabIndex = 0;
            // 
            // MainTableNameLabel
            // 
            MainTableNameLabel.AutoSize = true;
            MainTableNameLabel.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            MainTableNameLabel.Location = new Point(4, 8);
            MainTableNameLabel.Name = "MainTableNameLabel";
            MainTableNameLabel.Size = new Size(47, 12);
            MainTableNameLabel.TabIndex = 4;
            MainTableNameLabel.Text = "label1";
            // 
            // OKButton
            // 
            OKButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OKButton.BackColor = Color.FromArgb(37, 146, 224);
            OKButton.FlatStyle = FlatStyle.Popup;
            OKButton.ForeColor = Color.White;
            OKButton.Location = new Point(403, 2);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(72, 23);
            OKButton.TabIndex = 3;
            OKButton.Text = "确定";
            OKButton.UseVisualStyleBackColor = false;
            OKButton.Click += new EventHandler(OKButton_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(groupBox1);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(3, 29);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(0, 5, 0, 0);
            panel2.Size = new Size(478, 229);
            panel2.TabIndex = 1;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(InfoTreeView);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 5);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(478, 224);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "关联表格";
            // 
            // InfoTreeView
            // 
            InfoTreeView.AllowDrop = true;
            InfoTreeView.CheckBoxes = true;
            InfoTreeView.CurrentNodeBackColor = SystemColors.Highlight;
            InfoTreeView.CurrentNodeFontStyle = FontStyle.Regular;
            InfoTreeView.Dock = DockStyle.Fill;
            InfoTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            InfoTreeView.HideSelection = false;
            InfoTreeView.ImageIndex = 0;
            InfoTreeView.ImageList = TreeViewNodeImageList;
            InfoTreeView.Location = new Point(3, 17);
            InfoTreeView.Name = "InfoTreeView";
            InfoTreeView.SelectedImageIndex = 0;
            InfoTreeView.Size = new Size(472, 204);
            InfoTreeView.TabIndex = 4;
            // 
            // TreeViewNodeImageList
            // 
            TreeViewNodeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            TreeViewNodeImageList.TransparentColor = Color.Transparent;
            TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            TreeViewNodeImageList.Images.SetKeyName(2, "zi");
            TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            TreeViewNodeImageList.Images.SetKeyName(5, "li");
            TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            TreeViewNodeImageList.Images.SetKeyName(9, "other");
            TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            TreeViewNodeImageList.Images.SetKeyName(12, "ohterFile_pdf");
            TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
            TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
            TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
            TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
            TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
            TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
            TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
            TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
            TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
            TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
            TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
            TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
            TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
            TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
            TreeViewNodeImageList.Images.SetKeyName(27, "home");
            TreeViewNodeImageList.Images.SetKeyName(28, "folder");
            TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
            // 
            // RelationAddInForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 261);
            Controls.Add(panel2);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RelationAddInForm";
            Padding = new Padding(3);
            ShowIcon = false;
            Text = "新建表格";
            Shown += new EventHandler(RelationAddInForm_Shown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Caller-supplied input: Name becomes the header label, and each SubInfo becomes one node
        /// whose IconName must match an image list key.
        /// </summary>
        public class AddInModel
        {
            public string Name { get; set; }
            public string IconName { get; set; }
            public List<SubInfo> SubInfos { get; set; }

            public class SubInfo
            {
                public string Id { get; set; }
                public string Name { get; set; }
                public string IconName { get; set; }
            }
        }
    }
}
