/*
 * A dialog that lets the user pick one character from tabbed palettes. Tabs are built from a
 * resource string split on "//": each segment's first line is the tab name and the rest are its
 * characters, and a fixed set is used when the split yields nothing. Each tab's labels are created
 * only when that tab is first selected, through the Shown and SelectedIndexChanged handlers.
 * Hovering a label previews it and records it, and releasing a mouse button on a label closes the
 * dialog with OK, after which SpecialChar returns the last hovered character.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.Forms.Dialogs.Shared
{
    public class SpecialCharDialog : DialogBase
    {
        /// <summary>
        /// Set only on mouse enter, so it stays null until some label has been hovered.
        /// </summary>
        private string _specialChar;
        private GroupBox groupBox1;
        private Panel palChar;
        public Label lblShow;
        private Button button1;
        private TabControl tabControl1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public SpecialCharDialog()
        {
            InitializeComponent();
            LoadTab();
        }

        private void LoadTab()
        {
            string charsList = Properties.Resources.SpecialChars;
            string[] tabList = charsList.Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries);

            if (CollectionUtils.HasLength(tabList))
            {
                for (var i = 0; i < tabList.Length; i++)
                {
                    // Each segment needs a CRLF ending its name line; with none, IndexOf gives -1
                    // and Substring(0, -1) throws.
                    var index = tabList[i].IndexOf("\r\n");
                    var tabName = tabList[i].Substring(0, index);
                    // Removes every CRLF so the characters form one run, e.g. "Math\r\n±×\r\n÷"
                    // gives the name "Math" and the characters "±×÷".
                    var tabChars = tabList[i].Substring(index, tabList[i].Length - index).Replace("\r\n", "");
                    var tabPage = new TabPage(tabName);
                    // The Tag holds the characters until LoadTabChars builds the tab's labels.
                    tabPage.Tag = tabChars;
                    tabControl1.TabPages.Add(tabPage);
                }
            }
            else
            {
                // Used only when the resource splits into no segments.
                var chars = "Φ§∪∩№☉♀♂☆★○●◎◇◆□■△▲◢◣◤◥※↑↓←→↖↗↘↙√＋－×÷±＜＞≤≥≈≠∽≌≮≯⊙μ∴∥⊥≡∷∑∝∞∫∮⊕Ω\uE28A\uE28B";
                var tabPage = new TabPage("特殊符号");
                tabPage.Tag = chars;
                tabControl1.TabPages.Add(tabPage);
            }
        }

        /// <summary>
        /// Lays labels out 20 per row on a 24px pitch; the 21st symbol goes to Left 1, Top 25.
        /// </summary>
        private void AddCharsToPanel(string aChars, Panel panel)
        {
            int top = 1;
            int left = 1;
            int charLevel = 0;
            // Clearing first makes a repeat call replace the earlier labels.
            panel.Controls.Clear();
            var chars = aChars.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
            {
                var btn = new Label();
                btn.BackColor = Color.White;
                btn.Left = left;
                btn.Top = top;
                btn.TabIndex = 8;
                btn.Size = new Size(23, 23);
                btn.Padding = new Padding(0, 3, 0, 3);
                btn.Text = chars[i].ToString();
                btn.MouseUp += Label_MouseUp;
                btn.MouseEnter += lbl_MouseEnter;
                btn.MouseLeave += btn_MouseLeave;
                // The position is advanced after the current label is placed, so the 20th label
                // still sits at the row end (left 1 + 19*24 = 457).
                if (++charLevel == 20)
                {
                    top += 24;
                    left = 1;
                    charLevel = 0;
                }
                else
                {
                    left += 24;
                }
                panel.Controls.Add(btn);
            }
        }

        private void LoadTabChars(TabPage tabPage)
        {
            // A tab that already has its panel is skipped, so switching back to it does not
            // rebuild it.
            if (tabPage.Controls.Count == 0)
            {
                var chars = (string)tabPage.Tag;
                var panel = new Panel();
                panel.Dock = DockStyle.Fill;
                panel.BackColor = SystemColors.ActiveCaption;
                // Trim drops only leading and trailing whitespace; spaces inside the string still
                // become labels.
                AddCharsToPanel(chars.Trim(), panel);
                tabPage.Controls.Add(panel);
            }
        }

        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            var btn = sender as Label;
            btn.BackColor = Color.GreenYellow;
            lblShow.Text = btn.Text;
            // Hovering, not clicking, sets the chosen character.
            _specialChar = btn.Text;
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            var btn = sender as Label;
            btn.BackColor = Color.White;
        }

        private void Label_MouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse button closes the dialog; the returned character is the label under the
            // pointer, because entering that label set it.
            this.DialogResult = DialogResult.OK;
        }

        private void SpecialCharDialog_Shown(object sender, EventArgs e)
        {
            // Fills whichever tab is selected when the dialog first appears.
            LoadTabChars(tabControl1.SelectedTab);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadTabChars(tabControl1.SelectedTab);
        }

        protected override bool HandleEnterKey => false;

        public string SpecialChar
        {
            get
            {
                // After Cancel this can still hold a character that was hovered, so callers should
                // check the DialogResult first.
                return _specialChar;
            }
        }

        #region Windows Form 设计器生成的代码
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.palChar = new System.Windows.Forms.Panel();
            this.lblShow = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.groupBox1.SuspendLayout();
            this.palChar.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.palChar);
            this.groupBox1.Location = new System.Drawing.Point(504, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(112, 130);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "预览";
            // 
            // palChar
            // 
            this.palChar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.palChar.BackColor = System.Drawing.Color.Azure;
            this.palChar.Controls.Add(this.lblShow);
            this.palChar.Location = new System.Drawing.Point(6, 19);
            this.palChar.Name = "palChar";
            this.palChar.Size = new System.Drawing.Size(102, 105);
            this.palChar.TabIndex = 7;
            // 
            // lblShow
            // 
            this.lblShow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShow.AutoSize = true;
            this.lblShow.Font = new System.Drawing.Font("宋体", 55F, System.Drawing.FontStyle.Bold);
            this.lblShow.Location = new System.Drawing.Point(7, 14);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(0, 74);
            this.lblShow.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(537, 291);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(12, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(492, 338);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // SpecialCharDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 351);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecialCharDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "插入特殊字符";
            this.Shown += new System.EventHandler(this.SpecialCharDialog_Shown);
            this.groupBox1.ResumeLayout(false);
            this.palChar.ResumeLayout(false);
            this.palChar.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
