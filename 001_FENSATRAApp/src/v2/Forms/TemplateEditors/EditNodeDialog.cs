/*
 * Runs a modal properties dialog for a tree node: the constructors pre-fill a name, a JianNo/fbfx
 * identifier, a type drop-down holding every InfoType value and a FenXiang ID. After the dialog
 * closes with OK, the caller reads the trimmed values through the Return* properties. The submit
 * button and the overridden EnterHandler both set DialogResult to OK, and the cancel button closes
 * with Cancel through its own DialogResult. The picture box opens FbfxSelectDialog beside this one
 * and copies back its pick. The shorter constructor chains to the full one, then hides the type
 * and FenXiang ID rows.
 */
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.Common;
using WELMEREL.Contract.Entities.TemplateEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.TemplateEditors
{
    public class EditNodeDialog : DialogBase
    {
        /// <summary>
        /// These three services are used only to construct FbfxSelectDialog when the picture box is
        /// clicked.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private Button CloseButton;
        private Button SubmitButton;
        private TextBox NameTextBox;
        private Label label1;
        private Label label2;
        private ComboBox TypeComboBox;
        private Label label7;
        private TextBox JianNoTextBox;
        private PictureBox JianNoSelectPictureBox;
        private TextBox FenXiangIdTextBox;
        private Label label3;
        private IContainer components = null;

        public EditNodeDialog(ICommandSender commandSender, 
                              IEventPublisher eventPublisher, 
                              ILogFactory logFactory,
                              string name,
                              string fbfxId,
                              InfoType infoType,
                              string fenXiangId)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            // Must run before the next lines, because the control fields stay null until
            // InitializeComponent creates them.
            InitializeComponent();
            NameTextBox.Text = name;
            JianNoTextBox.Text = fbfxId;
            // Pre-selects the drop-down entry whose Tag equals infoType.
            BindTypeCombobox(infoType);
            FenXiangIdTextBox.Text = fenXiangId;
        }

        /// <summary>
        /// 模板库节点：名称只读，只编辑分部分项编号（类别、公共项ID不显示）
        /// </summary>
        public EditNodeDialog(ICommandSender commandSender,
                              IEventPublisher eventPublisher,
                              ILogFactory logFactory,
                              string name,
                              string fbfxId)
            : this(commandSender, eventPublisher, logFactory, name, fbfxId, InfoType.folder, null)
        {
            // Runs after the chained constructor, so the prefilled values are already in place,
            // and each label is hidden together with its box.
            NameTextBox.ReadOnly = true;
            label2.Visible = TypeComboBox.Visible = false;
            label3.Visible = FenXiangIdTextBox.Visible = false;
        }

        /// <summary>
        /// Setting DialogResult on a form shown modally closes it, after which the caller reads the
        /// Return* properties.
        /// </summary>
        private void SaveAndReturnOK()
        {
            DialogResult = DialogResult.OK;
        }

        private void BindTypeCombobox(InfoType selectedItem)
        {
            // Builds one item per InfoType value, with EnumUtils.GetDisplay supplying the shown
            // text and the enum value kept in Tag.
            var items = ComboBoxItem<InfoType>.CreateList(EnumUtils.GetEnumList<InfoType>(), item => EnumUtils.GetDisplay(item));
            ComboBoxUtils.BindList(TypeComboBox, items, item => item.Tag == selectedItem);
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            SaveAndReturnOK();
        }

        private void JianNoSelectPictureBox_Click(object sender, EventArgs e)
        {
            using (var dialog = new FbfxSelectDialog(_commandSender, _eventPublisher, _logFactory, JianNoTextBox.Text))
            {
                dialog.StartPosition = FormStartPosition.Manual;
                // Places the selector 3 pixels past this dialog's right edge, top-aligned; a
                // dialog at (100, 50) with width 390 puts it at (493, 50).
                dialog.Location = new System.Drawing.Point(this.Location.X + this.Width + 3, this.Location.Y);
                dialog.ShowDialog();
                // Any result other than OK leaves the current identifier unchanged.
                if (dialog.DialogResult == DialogResult.OK)
                {
                    JianNoTextBox.Text = dialog.ReturnFbfxId;
                }
            }
        }

        protected override void EnterHandler()
        {
            SaveAndReturnOK();
        }

        public string ReturnName
        {
            get
            {
                return NameTextBox.Text.Trim();
            }
        }

        public InfoType ReturnInfoType
        {
            get
            {
                // When the type row is hidden this still returns the value bound by the
                // constructor, which is InfoType.folder for the short constructor.
                return ComboBoxUtils.GetSelectedValue<ComboBoxItem<InfoType>>(TypeComboBox).Tag;
            }
        }

        public string ReturnFbfxId
        {
            get
            {
                return JianNoTextBox.Text?.Trim();
            }
        }

        public string ReturnFenXiangId
        {
            get
            {
                return FenXiangIdTextBox.Text?.Trim();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cancel button has no click handler, because its DialogResult of Cancel closes the
        /// modal dialog by itself.
        /// </summary>
        private void InitializeComponent()
        {
            JianNoSelectPictureBox = new PictureBox();
            JianNoTextBox = new TextBox();
            label7 = new Label();
            TypeComboBox = new ComboBox();
            label2 = new Label();
            CloseButton = new Button();
            SubmitButton = new Button();
            NameTextBox = new TextBox();
            label1 = new Label();
            FenXiangIdTextBox = new TextBox();
            label3 = new Label();
            ((ISupportInitialize)JianNoSelectPictureBox).BeginInit();
            SuspendLayout();
            // 
            // JianNoSelectPictureBox
            // 
            JianNoSelectPictureBox.Image = FENSATRA.App.Properties.Resources.file_search;
            JianNoSelectPictureBox.Location = new Point(342, 42);
            JianNoSelectPictureBox.Name = "JianNoSelectPictureBox";
            JianNoSelectPictureBox.Size = new Size(20, 20);
            JianNoSelectPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            JianNoSelectPictureBox.TabIndex = 12;
            JianNoSelectPictureBox.TabStop = false;
            JianNoSelectPictureBox.Click += new EventHandler(JianNoSelectPictureBox_Click);
            // 
            // JianNoTextBox
            // 
            JianNoTextBox.Location = new Point(220, 42);
            JianNoTextBox.Name = "JianNoTextBox";
            JianNoTextBox.Size = new Size(118, 21);
            JianNoTextBox.TabIndex = 3;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(177, 45);
            label7.Name = "label7";
            label7.Size = new Size(41, 12);
            label7.TabIndex = 10;
            label7.Text = "类型：";
            // 
            // TypeComboBox
            // 
            TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TypeComboBox.FormattingEnabled = true;
            TypeComboBox.Location = new Point(46, 42);
            TypeComboBox.Name = "TypeComboBox";
            TypeComboBox.Size = new Size(121, 20);
            TypeComboBox.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(8, 45);
            label2.Name = "label2";
            label2.Size = new Size(41, 12);
            label2.TabIndex = 8;
            label2.Text = "类别：";
            // 
            // CloseButton
            // 
            CloseButton.BackColor = SystemColors.Control;
            CloseButton.DialogResult = DialogResult.Cancel;
            CloseButton.FlatStyle = FlatStyle.Popup;
            CloseButton.Location = new Point(288, 101);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(75, 25);
            CloseButton.TabIndex = 7;
            CloseButton.Text = "取消";
            CloseButton.UseVisualStyleBackColor = false;
            // 
            // SubmitButton
            // 
            SubmitButton.BackColor = Color.FromArgb(37, 146, 224);
            SubmitButton.FlatStyle = FlatStyle.Popup;
            SubmitButton.ForeColor = SystemColors.ButtonHighlight;
            SubmitButton.Location = new Point(207, 101);
            SubmitButton.Name = "SubmitButton";
            SubmitButton.Size = new Size(75, 25);
            SubmitButton.TabIndex = 6;
            SubmitButton.Text = "确定";
            SubmitButton.UseVisualStyleBackColor = false;
            SubmitButton.Click += new EventHandler(SubmitButton_Click);
            // 
            // NameTextBox
            // 
            NameTextBox.Location = new Point(46, 11);
            NameTextBox.Name = "NameTextBox";
            NameTextBox.Size = new Size(316, 21);
            NameTextBox.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(8, 14);
            label1.Name = "label1";
            label1.Size = new Size(41, 12);
            label1.TabIndex = 4;
            label1.Text = "名称：";
            // 
            // FenXiangIdTextBox
            // 
            FenXiangIdTextBox.Location = new Point(67, 73);
            FenXiangIdTextBox.Name = "FenXiangIdTextBox";
            FenXiangIdTextBox.Size = new Size(271, 21);
            FenXiangIdTextBox.TabIndex = 13;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 76);
            label3.Name = "label3";
            label3.Size = new Size(65, 12);
            label3.TabIndex = 14;
            label3.Text = "公共项ID：";
            // 
            // EditNodeDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ButtonHighlight;
            ClientSize = new Size(374, 152);
            Controls.Add(FenXiangIdTextBox);
            Controls.Add(label3);
            Controls.Add(JianNoSelectPictureBox);
            Controls.Add(JianNoTextBox);
            Controls.Add(label7);
            Controls.Add(TypeComboBox);
            Controls.Add(label2);
            Controls.Add(CloseButton);
            Controls.Add(SubmitButton);
            Controls.Add(NameTextBox);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditNodeDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "属性";
            ((ISupportInitialize)JianNoSelectPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
