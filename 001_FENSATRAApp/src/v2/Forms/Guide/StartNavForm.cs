/*
 * Shows a borderless start panel whose toolbar buttons hand control back to the caller: the
 * constructor stores four callbacks, and the guide, new-project, open-project and hidden
 * quick-demo buttons each invoke one with this form as the argument. The tutorial button and the
 * "不再显示" box instead send commands through the injected command sender. Since there is no title
 * bar, mouse-down on the panel or the form starts a native window drag. Escape, the close link and
 * the checkbox all close the form.
 */
using System;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Utils;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.MainForm;


namespace FENSATRA.App.v2.Forms.Guide
{
    /// <summary>
    /// 欢迎界面
    /// </summary>
    public class StartNavForm : Form
    {
        #region [ DllImport ]

        /// <summary>
        /// Used together by both MouseDown handlers: the mouse capture is released first so the
        /// follow-up message to this window can start a move as if its title bar were dragged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public extern static bool ReleaseCapture();//移动窗体(无标题栏)

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public extern static bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion

        #region [ Fields  ]

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// Supplied by whoever opens the panel; each handler passes this form, so the callback
        /// decides what to do with it, such as closing or hiding it. The quick-demo callback is
        /// reachable only through button1, which the designer creates invisible.
        /// </summary>
        private Action<Form> _guidAction;
        private Action<Form> _createProjectAction;
        private Action<Form> _openProjectAction;
        private Action<Form> _quickCreateShowAction;

        #endregion

        #region [ Constructors ]

        public StartNavForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            Action<Form> guidAction,
            Action<Form> createProjectAction,
            Action<Form> openProjectAction,
            Action<Form> quickCreateShowAction)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<StartNavForm>();

            _guidAction = guidAction;
            _createProjectAction = createProjectAction;
            _openProjectAction = openProjectAction;
            _quickCreateShowAction = quickCreateShowAction;

            // Must run before the Paint hook below, because Tool is only created inside
            // InitializeComponent; hooking it earlier would dereference null.
            InitializeComponent();
            
            this.Tool.Paint += ControlEventHanlders.ToolStrip_Paint;
        }



        #endregion

        #region [ Events ]

        /// <summary>
        /// panel5 docks Fill, so it receives almost every click; this starts the drag from anywhere
        /// on it that is not a child control.
        /// </summary>
        private void panel5_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x0112, 0xF012, 0);
        }

        /// <summary>
        /// The form has Padding 8 around the filled panel, so this handler covers the 8-pixel
        /// SteelBlue frame around it.
        /// </summary>
        private void StartNavForm_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x0112, 0xF012, 0);
        }

        private void Tool_OpenGuide_Click(object sender, EventArgs e)
        {
            _guidAction.Invoke(this);
        }

        private void Tool_CreateProject_Click(object sender, EventArgs e)
        {
            _createProjectAction.Invoke(this);
        }

        private void Tool_OpenProject_Click(object sender, EventArgs e)
        {
            _openProjectAction.Invoke(this);
        }

        private void Tool_QuicklyShow_Click(object sender, EventArgs e)
        {
            // Unlike the other toolbar buttons, the tutorial is not routed through a constructor
            // callback but sent as a command.
            _commandSender.Send<ShowChmCommand>(new ShowChmCommand());
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Any change of the box saves ShowQuickNav as false, and the form closes right away,
            // so in practice only the first tick is ever seen.
            _commandSender.Send(new SaveAppSettingCommand() { ShowQuickNav = false});

            Close();
        }

        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form but still falls through to the base call, whose return value
            // decides whether the key counts as handled.
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CloseLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            _quickCreateShowAction.Invoke(this);
        }

        #region [ Designer ]

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton Tool_OpenGuide;
        private System.Windows.Forms.ToolStripButton Tool_CreateProject;
        private System.Windows.Forms.ToolStripButton Tool_OpenProject;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.LinkLabel CloseLinkLabel;
        private System.Windows.Forms.ToolStripButton Tool_QuicklyShow;
        private System.Windows.Forms.Button button1;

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
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_OpenGuide = new System.Windows.Forms.ToolStripButton();
            this.Tool_CreateProject = new System.Windows.Forms.ToolStripButton();
            this.Tool_OpenProject = new System.Windows.Forms.ToolStripButton();
            this.Tool_QuicklyShow = new System.Windows.Forms.ToolStripButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.CloseLinkLabel = new System.Windows.Forms.LinkLabel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.Tool.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Tool.Dock = System.Windows.Forms.DockStyle.None;
            this.Tool.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(60, 60);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_OpenGuide,
            this.Tool_CreateProject,
            this.Tool_OpenProject,
            this.Tool_QuicklyShow});
            this.Tool.Location = new System.Drawing.Point(19, 35);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(399, 87);
            this.Tool.TabIndex = 2;
            this.Tool.Text = "toolStrip2";
            // 
            // Tool_OpenGuide
            // 
            this.Tool_OpenGuide.Image = FENSATRA.App.Properties.Resources.crossroads;
            this.Tool_OpenGuide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_OpenGuide.Margin = new System.Windows.Forms.Padding(0, 1, 20, 2);
            this.Tool_OpenGuide.Name = "Tool_OpenGuide";
            this.Tool_OpenGuide.Size = new System.Drawing.Size(69, 84);
            this.Tool_OpenGuide.Text = "操作向导";
            this.Tool_OpenGuide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_OpenGuide.Click += new System.EventHandler(this.Tool_OpenGuide_Click);
            // 
            // Tool_CreateProject
            // 
            this.Tool_CreateProject.Image = FENSATRA.App.Properties.Resources.document_new;
            this.Tool_CreateProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_CreateProject.Margin = new System.Windows.Forms.Padding(20, 1, 20, 2);
            this.Tool_CreateProject.Name = "Tool_CreateProject";
            this.Tool_CreateProject.Size = new System.Drawing.Size(69, 84);
            this.Tool_CreateProject.Text = "新建工程";
            this.Tool_CreateProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_CreateProject.Click += new System.EventHandler(this.Tool_CreateProject_Click);
            // 
            // Tool_OpenProject
            // 
            this.Tool_OpenProject.Image = FENSATRA.App.Properties.Resources.open_file;
            this.Tool_OpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_OpenProject.Margin = new System.Windows.Forms.Padding(20, 1, 20, 2);
            this.Tool_OpenProject.Name = "Tool_OpenProject";
            this.Tool_OpenProject.Size = new System.Drawing.Size(69, 84);
            this.Tool_OpenProject.Text = "打开工程";
            this.Tool_OpenProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_OpenProject.Click += new System.EventHandler(this.Tool_OpenProject_Click);
            // 
            // Tool_QuicklyShow
            // 
            this.Tool_QuicklyShow.Image = FENSATRA.App.Properties.Resources.question;
            this.Tool_QuicklyShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_QuicklyShow.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.Tool_QuicklyShow.Name = "Tool_QuicklyShow";
            this.Tool_QuicklyShow.Size = new System.Drawing.Size(69, 84);
            this.Tool_QuicklyShow.Text = "教程文档";
            this.Tool_QuicklyShow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_QuicklyShow.ToolTipText = "教程文档";
            this.Tool_QuicklyShow.Click += new System.EventHandler(this.Tool_QuicklyShow_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.CloseLinkLabel);
            this.panel5.Controls.Add(this.checkBox1);
            this.panel5.Controls.Add(this.Tool);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(8, 8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(434, 157);
            this.panel5.TabIndex = 10;
            this.panel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel5_MouseDown);
            // 
            // button1
            // 
            this.button1.BackgroundImage = FENSATRA.App.Properties.Resources.magic;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(19, 137);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(247, 38);
            this.button1.TabIndex = 7;
            this.button1.Text = "   快速演示";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CloseLinkLabel
            // 
            this.CloseLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseLinkLabel.AutoSize = true;
            this.CloseLinkLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CloseLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.CloseLinkLabel.LinkColor = System.Drawing.Color.Red;
            this.CloseLinkLabel.Location = new System.Drawing.Point(396, 12);
            this.CloseLinkLabel.Name = "CloseLinkLabel";
            this.CloseLinkLabel.Size = new System.Drawing.Size(31, 12);
            this.CloseLinkLabel.TabIndex = 6;
            this.CloseLinkLabel.TabStop = true;
            this.CloseLinkLabel.Text = "关闭";
            this.CloseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CloseLinkLabel_LinkClicked);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.checkBox1.Location = new System.Drawing.Point(353, 136);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(72, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "不再显示";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // StartNavForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(450, 173);
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartNavForm";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowIcon = false;
            this.Text = "StartNavForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartNavForm_MouseDown);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
