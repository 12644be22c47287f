namespace FENSATRA.App.v2.Forms.Guide
{
    partial class NavForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Step1LinkLabel = new System.Windows.Forms.LinkLabel();
            this.Step2LinkLabel = new System.Windows.Forms.LinkLabel();
            this.Step3LinkLabel = new System.Windows.Forms.LinkLabel();
            this.Step4Label = new System.Windows.Forms.Label();
            this.Step5LinkLabel = new System.Windows.Forms.LinkLabel();
            this.HelpLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // Step1LinkLabel
            // 
            this.Step1LinkLabel.AutoSize = true;
            this.Step1LinkLabel.Location = new System.Drawing.Point(20, 20);
            this.Step1LinkLabel.Name = "Step1LinkLabel";
            this.Step1LinkLabel.TabIndex = 0;
            this.Step1LinkLabel.TabStop = true;
            this.Step1LinkLabel.Text = "第一步：设置省份专业";
            this.Step1LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Step1LinkLabel_LinkClicked);
            // 
            // Step2LinkLabel
            // 
            this.Step2LinkLabel.AutoSize = true;
            this.Step2LinkLabel.Location = new System.Drawing.Point(20, 48);
            this.Step2LinkLabel.Name = "Step2LinkLabel";
            this.Step2LinkLabel.TabIndex = 1;
            this.Step2LinkLabel.TabStop = true;
            this.Step2LinkLabel.Text = "第二步：新建工程";
            this.Step2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Step2LinkLabel_LinkClicked);
            // 
            // Step3LinkLabel
            // 
            this.Step3LinkLabel.AutoSize = true;
            this.Step3LinkLabel.Location = new System.Drawing.Point(20, 76);
            this.Step3LinkLabel.Name = "Step3LinkLabel";
            this.Step3LinkLabel.TabIndex = 2;
            this.Step3LinkLabel.TabStop = true;
            this.Step3LinkLabel.Text = "第三步：打开工程";
            this.Step3LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Step3LinkLabel_LinkClicked);
            // 
            // Step4Label
            // 
            this.Step4Label.AutoSize = true;
            this.Step4Label.Location = new System.Drawing.Point(20, 104);
            this.Step4Label.Name = "Step4Label";
            this.Step4Label.TabIndex = 3;
            this.Step4Label.Text = "第四步：在右侧模板库中选择表格加入工程，填写后打印";
            // 
            // Step5LinkLabel
            // 
            this.Step5LinkLabel.AutoSize = true;
            this.Step5LinkLabel.Location = new System.Drawing.Point(20, 132);
            this.Step5LinkLabel.Name = "Step5LinkLabel";
            this.Step5LinkLabel.TabIndex = 4;
            this.Step5LinkLabel.TabStop = true;
            this.Step5LinkLabel.Text = "第五步：备份数据";
            this.Step5LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Step5LinkLabel_LinkClicked);
            // 
            // HelpLinkLabel
            // 
            this.HelpLinkLabel.AutoSize = true;
            this.HelpLinkLabel.Location = new System.Drawing.Point(20, 160);
            this.HelpLinkLabel.Name = "HelpLinkLabel";
            this.HelpLinkLabel.TabIndex = 5;
            this.HelpLinkLabel.TabStop = true;
            this.HelpLinkLabel.Text = "查看帮助文档";
            this.HelpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpLinkLabel_LinkClicked);
            // 
            // NavForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 196);
            this.Controls.Add(this.Step1LinkLabel);
            this.Controls.Add(this.Step2LinkLabel);
            this.Controls.Add(this.Step3LinkLabel);
            this.Controls.Add(this.Step4Label);
            this.Controls.Add(this.Step5LinkLabel);
            this.Controls.Add(this.HelpLinkLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NavForm";
            this.ShowInTaskbar = false;
            this.Text = "新手引导";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NavForm_FormClosed);
            this.Shown += new System.EventHandler(this.NavForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel Step1LinkLabel;
        private System.Windows.Forms.LinkLabel Step2LinkLabel;
        private System.Windows.Forms.LinkLabel Step3LinkLabel;
        private System.Windows.Forms.Label Step4Label;
        private System.Windows.Forms.LinkLabel Step5LinkLabel;
        private System.Windows.Forms.LinkLabel HelpLinkLabel;
    }
}
