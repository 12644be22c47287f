/*
 * A modal dialog for editing a tree node's name, type and JianNo. It fills its fields from the
 * ProjectInfo held in the node's Tag. The Submit button or Enter closes it with OK, and the caller
 * then reads the edited values through the New* properties. The picture box opens a JianNo
 * selector beside the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENSATRA.Contract.Entites;
using NY.Common.Models;
using System.Collections.Generic;
using NY.Common.Utils;
using NY.Common.Delegates;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.Forms.Dialogs.Shared;
using FENSATRA.Contract.Entites.Project;

namespace FENSATRA.App.Forms.Dialogs.Project
{
    public class EditNodeDialog : DialogBase
	{
		/// <summary>
		/// The Tag of this node must be a ProjectInfo, because _nodeInfo casts it directly.
		/// </summary>
		private TreeNode _node;
		private Button CloseButton;
		private Button SubmitButton;
		private TextBox NameTextBox;
		private Label label1;
		private Label label2;
		private ComboBox TypeComboBox;
		private Label label7;
		private TextBox JianNoTextBox;
		private PictureBox JianNoSelectPictureBox;
		private IContainer components = null;

		public EditNodeDialog(TreeNode node)
		{
			_node = node;
			// The controls are created here, so this call must come before the field assignments
			// below.
			InitializeComponent();
			NameTextBox.Text = _nodeInfo.Name;
			JianNoTextBox.Text = _nodeInfo.JianNo;
			BindTypeCombobox(_nodeInfo.Type);
		}

		private ProjectInfo _nodeInfo
		{
			get
			{
				return (ProjectInfo)_node.Tag;
			}
		}

		private void SaveAndReturnOK()
		{
			// Closes the modal form with OK. Nothing is written back to the node; callers apply
			// the New* values themselves.
			this.DialogResult = DialogResult.OK;
		}

		private void BindTypeCombobox(InfoType selectedItem)
		{
			// One item per InfoType value, each labeled with its display text.
			IList<ComboBoxItem<InfoType>> items = ComboBoxItem<InfoType>.CreateList(EnumUtils.GetEnumList<InfoType>(), delegate(InfoType item)
			{
				return EnumUtils.GetDisplay<InfoType>(item);
			});
			ComboBoxUtils.BindList<ComboBoxItem<InfoType>>(this.TypeComboBox, items, p => p.Tag == selectedItem);
		}

		private void SubmitButton_Click(object sender, EventArgs e)
		{
			SaveAndReturnOK();
		}

		private void JianNoSelectPictureBox_Click(object sender, EventArgs e)
		{
			using (var dialog = new JianTypeSelectDialog(AppContext.AppSetting.ProvinceId, JianNoTextBox.Text))
			{
				dialog.StartPosition = FormStartPosition.Manual;
				// Opens the selector 3 pixels to the right of this dialog, top-aligned. For
				// example, Location (100,50) with Width 430 gives (533,50).
				dialog.Location = new Point(this.Location.X + this.Width + 3, this.Location.Y);
				dialog.ShowDialog();
				// Only an OK result replaces the text; cancelling leaves the current JianNo
				// unchanged.
				if (dialog.DialogResult == DialogResult.OK)
				{
					JianNoTextBox.Text = dialog.ReturnJianNo;
				}
			}
		}

		protected override void EnterHandler()
		{
			this.SaveAndReturnOK();
		}

		public string NewName
		{
			get
			{
				// Surrounding whitespace is dropped, so a blank entry yields an empty string.
				return NameTextBox.Text.Trim();
			}
		}

		public InfoType NewType
		{
			get
			{
				return ComboBoxUtils.GetSelectedValue<ComboBoxItem<InfoType>>(this.TypeComboBox).Tag;
			}
		}

		public string NewJianBu
		{
			get
			{
				return NameTextBox.Text.Trim();
			}
		}

		public string NewJianNo
		{
			get
			{
				return JianNoTextBox.Text.Trim();
			}
		}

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
			this.JianNoSelectPictureBox = new PictureBox();
			this.JianNoTextBox = new TextBox();
			this.label7 = new Label();
			this.TypeComboBox = new ComboBox();
			this.label2 = new Label();
			this.CloseButton = new Button();
			this.SubmitButton = new Button();
			this.NameTextBox = new TextBox();
			this.label1 = new Label();
			((ISupportInitialize)(this.JianNoSelectPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// JianNoSelectPictureBox
			// 
			this.JianNoSelectPictureBox.Image = Properties.Resources.file_search;
			this.JianNoSelectPictureBox.Location = new Point(375, 52);
			this.JianNoSelectPictureBox.Name = "JianNoSelectPictureBox";
			this.JianNoSelectPictureBox.Size = new Size(20, 20);
			this.JianNoSelectPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			this.JianNoSelectPictureBox.TabIndex = 12;
			this.JianNoSelectPictureBox.TabStop = false;
			this.JianNoSelectPictureBox.Click += new EventHandler(this.JianNoSelectPictureBox_Click);
			// 
			// JianNoTextBox
			// 
			this.JianNoTextBox.Location = new Point(253, 52);
			this.JianNoTextBox.Name = "JianNoTextBox";
			this.JianNoTextBox.Size = new Size(118, 21);
			this.JianNoTextBox.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(210, 55);
			this.label7.Name = "label7";
			this.label7.Size = new Size(41, 12);
			this.label7.TabIndex = 10;
			this.label7.Text = "类型：";
			// 
			// TypeComboBox
			// 
			this.TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.TypeComboBox.FormattingEnabled = true;
			this.TypeComboBox.Location = new Point(69, 52);
			this.TypeComboBox.Name = "TypeComboBox";
			this.TypeComboBox.Size = new Size(121, 20);
			this.TypeComboBox.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(22, 55);
			this.label2.Name = "label2";
			this.label2.Size = new Size(41, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "类别：";
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = DialogResult.Cancel;
			this.CloseButton.Location = new Point(208, 93);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new Size(75, 23);
			this.CloseButton.TabIndex = 7;
			this.CloseButton.Text = "取消";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// SubmitButton
			// 
			this.SubmitButton.Location = new Point(115, 93);
			this.SubmitButton.Name = "SubmitButton";
			this.SubmitButton.Size = new Size(75, 23);
			this.SubmitButton.TabIndex = 6;
			this.SubmitButton.Text = "确定";
			this.SubmitButton.UseVisualStyleBackColor = true;
			this.SubmitButton.Click += new EventHandler(this.SubmitButton_Click);
			// 
			// NameTextBox
			// 
			this.NameTextBox.Location = new Point(69, 17);
			this.NameTextBox.Name = "NameTextBox";
			this.NameTextBox.Size = new Size(326, 21);
			this.NameTextBox.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(22, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(41, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "名称：";
			// 
			// EditNodeDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(420, 132);
			this.Controls.Add(this.JianNoSelectPictureBox);
			this.Controls.Add(this.JianNoTextBox);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.TypeComboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SubmitButton);
			this.Controls.Add(this.NameTextBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNodeDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "表单属性";
			((ISupportInitialize)(this.JianNoSelectPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
