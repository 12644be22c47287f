/*
 * Lays out the tag dialog as a TabControl filling the 608x455 client area, with four pages for
 * categories A, B, D and E. The pages are left empty so the code-behind can fill each one when it
 * is first shown. Tab change, Shown and FormClosing are wired to the code-behind handlers.
 */
namespace FENSATRA.App.v2.Forms.Common
{
    partial class TagSettingDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Tab = new System.Windows.Forms.TabControl();
            this.TabPageA = new System.Windows.Forms.TabPage();
            this.TabPageB = new System.Windows.Forms.TabPage();
            this.TabPageD = new System.Windows.Forms.TabPage();
            this.TabPageE = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.TabPageA);
            this.Tab.Controls.Add(this.TabPageB);
            this.Tab.Controls.Add(this.TabPageD);
            this.Tab.Controls.Add(this.TabPageE);
            this.Tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.SelectedIndex = 0;
            this.Tab.Size = new System.Drawing.Size(608, 455);
            this.Tab.TabIndex = 0;
            this.Tab.SelectedIndexChanged += new System.EventHandler(this.Tab_SelectedIndexChanged);
            // 
            // TabPageA
            // 
            this.TabPageA.Location = new System.Drawing.Point(4, 22);
            this.TabPageA.Name = "TabPageA";
            this.TabPageA.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageA.Size = new System.Drawing.Size(600, 429);
            this.TabPageA.TabIndex = 0;
            this.TabPageA.Text = "工程概况";
            this.TabPageA.UseVisualStyleBackColor = true;
            // 
            // TabPageB
            // 
            this.TabPageB.Location = new System.Drawing.Point(4, 22);
            this.TabPageB.Name = "TabPageB";
            this.TabPageB.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageB.Size = new System.Drawing.Size(600, 429);
            this.TabPageB.TabIndex = 1;
            this.TabPageB.Text = "验收结论";
            this.TabPageB.UseVisualStyleBackColor = true;
            // 
            // TabPageD
            // 
            this.TabPageD.Location = new System.Drawing.Point(4, 22);
            this.TabPageD.Name = "TabPageD";
            this.TabPageD.Size = new System.Drawing.Size(600, 429);
            this.TabPageD.TabIndex = 2;
            this.TabPageD.Text = "分部信息";
            this.TabPageD.UseVisualStyleBackColor = true;
            // 
            // TabPageE
            // 
            this.TabPageE.Location = new System.Drawing.Point(4, 22);
            this.TabPageE.Name = "TabPageE";
            this.TabPageE.Size = new System.Drawing.Size(600, 429);
            this.TabPageE.TabIndex = 3;
            this.TabPageE.Text = "其他设置";
            this.TabPageE.UseVisualStyleBackColor = true;
            // 
            // TagSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 455);
            this.Controls.Add(this.Tab);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TagSettingDialog";
            this.ShowIcon = false;
            this.Text = "系统默认信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemLinkSelectDialog_FormClosing);
            this.Shown += new System.EventHandler(this.SystemLinkSelectDialog_Shown);
            this.Tab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The code-behind compares SelectedTab against these pages by reference to pick the tag
        /// category.
        /// </summary>
        private System.Windows.Forms.TabControl Tab;
        private System.Windows.Forms.TabPage TabPageA;
        private System.Windows.Forms.TabPage TabPageB;
        private System.Windows.Forms.TabPage TabPageD;
        private System.Windows.Forms.TabPage TabPageE;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
