namespace FENSATRA.App.v2.Forms.Common
{
    partial class BackupForm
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

        private void InitializeComponent()
        {
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_Yun = new System.Windows.Forms.ToolStripButton();
            this.Tool_Export = new System.Windows.Forms.ToolStripButton();
            this.Tool_Import = new System.Windows.Forms.ToolStripButton();
            this.Tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Tool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tool.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F);
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(80, 80);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_Yun,
            this.Tool_Export,
            this.Tool_Import});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(384, 121);
            this.Tool.TabIndex = 3;
            this.Tool.Text = "toolStrip2";
            // 
            // Tool_Yun
            // 
            this.Tool_Yun.Image = global::FENSATRA.App.Properties.Resources.skyshare;
            this.Tool_Yun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Yun.Margin = new System.Windows.Forms.Padding(30, 1, 10, 2);
            this.Tool_Yun.Name = "Tool_Yun";
            this.Tool_Yun.Size = new System.Drawing.Size(84, 118);
            this.Tool_Yun.Text = "云备份";
            this.Tool_Yun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_Yun.Click += new System.EventHandler(this.Tool_Yun_Click);
            // 
            // Tool_Export
            // 
            this.Tool_Export.Image = global::FENSATRA.App.Properties.Resources.export;
            this.Tool_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Export.Margin = new System.Windows.Forms.Padding(20, 1, 20, 2);
            this.Tool_Export.Name = "Tool_Export";
            this.Tool_Export.Size = new System.Drawing.Size(84, 118);
            this.Tool_Export.Text = "导出备份";
            this.Tool_Export.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_Export.Click += new System.EventHandler(this.Tool_Export_Click);
            // 
            // Tool_Import
            // 
            this.Tool_Import.Image = global::FENSATRA.App.Properties.Resources.import;
            this.Tool_Import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Import.Margin = new System.Windows.Forms.Padding(10, 1, 30, 2);
            this.Tool_Import.Name = "Tool_Import";
            this.Tool_Import.Size = new System.Drawing.Size(84, 118);
            this.Tool_Import.Text = "导入备份";
            this.Tool_Import.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_Import.Click += new System.EventHandler(this.Tool_Import_Click);
            // 
            // BackupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(384, 121);
            this.Controls.Add(this.Tool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupForm";
            this.ShowIcon = false;
            this.Text = "备份数据";
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton Tool_Export;
        private System.Windows.Forms.ToolStripButton Tool_Import;
        private System.Windows.Forms.ToolStripButton Tool_Yun;
    }
}
