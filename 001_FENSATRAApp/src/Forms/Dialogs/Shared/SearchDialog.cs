/*
 * Collects a find or replace request for the currently opened project or template and hands it
 * back through Result. The constructor requires at least one of the two AppContext paths to be
 * set, enables only the target radio buttons whose path is set, then calls TurnTarget and
 * TurnOperation to sync the radio buttons, tab page, window height and the _target/_operation
 * fields. The radio-button and tab change handlers route back through those same two methods. The
 * search button, replace button and EnterHandler all call Submit, which checks the active tab's
 * inputs, builds a ResultMode and sets DialogResult to OK, or throws BizException when a check
 * fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NY.Common.WinForm.Dialogs;
using NY.Common.Exceptions;
using NY.Common.WinForm.Extensions;
using NY.Common;
using NY.Common.Utils;
using System.IO;
using FENSATRA.App.Models;
namespace FENSATRA.App.Forms.Dialogs.Shared
{
    public class SearchDialog : DialogBase
    {
        /// <summary>
        /// Names which opened document the request applies to; TurnTarget refuses a value whose
        /// AppContext path is empty.
        /// </summary>
        public enum TargetType
        {
            CurrentProject,
            CurrentTemplate
        }
        public enum  OperationType
        {
            Search,
            Replace
        }
        /// <summary>
        /// Hold the values last accepted by TurnTarget and TurnOperation; Submit copies them into
        /// the result.
        /// </summary>
        private TargetType _target;
        private OperationType _operation;
        /// <summary>
        /// Null until Submit first runs. Submit assigns it before validating, so after a failed
        /// submit it holds Target and Operation but no option object.
        /// </summary>
        private ResultMode _result;
        public SearchDialog(TargetType target, OperationType operation)
        {
          
            InitializeComponent();

            // With nothing opened the dialog shows a message, calls Close and returns before any
            // control is configured.
            if (String.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath) &&
                String.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                MessageBox.Show("当前未打开工程或模板！");
                this.Close();
                return;
            }

            // Both buttons start disabled and each is re-enabled only when its path is non-empty,
            // so an unopened target cannot be picked.
            ProjectRadioButton.Enabled = false;
            TemplateRadioButton.Enabled = false;

            if (!String.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                var file_name = Path.GetFileName(AppContext.CurrentOpenedProjectPath);
                ProjectRadioButton.Enabled = true;
                ProjectRadioButton.Text += String.Format(":{0}", file_name.GetLeftByCharLenth(30, true));
            }

            if (!String.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                var file_name = Path.GetFileName(AppContext.CurrentOpenedTemplatePath);
                TemplateRadioButton.Enabled = true;
                TemplateRadioButton.Text += String.Format(":{0}", file_name.GetLeftByCharLenth(30, true));
            }

            // Both buttons are AutoSize, so after the file name is appended the project button is
            // wider. Moving the template button to the project button's right edge plus 30 pixels
            // keeps them from overlapping.
            TemplateRadioButton.Location = new Point(ProjectRadioButton.Location.X + ProjectRadioButton.Width + 30, TemplateRadioButton.Location.Y);

            // If the requested target is not open, TurnTarget throws out of the constructor. It
            // first checks the other radio button, whose handler switches _target to that
            // document.
            TurnTarget(target);

            TurnOperation(operation);

        }

        /// <summary>
        /// 目标切换
        /// </summary>
        /// <param name="target"></param>
        private void TurnTarget(TargetType target)
        {
            // Checking the other button before throwing raises its CheckedChanged handler, which
            // re-enters TurnTarget with the other target. The constructor's guard ensures that
            // this other path is set.
            if (target == TargetType.CurrentProject)
            {
                if (String.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
                {
                    TemplateRadioButton.Checked = true;
                    throw new BizException("当前未打开工程");
                }
            }

            else
            {
                if (String.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
                {
                    ProjectRadioButton.Checked = true;
                    throw new BizException("当前未打开模板");
                }
            }

            // This raises CheckedChanged, whose handler calls TurnTarget again with the same
            // target. The nested call sets Checked to the value it already has, and WinForms
            // raises CheckedChanged only on a change, so the recursion ends there.
            if (target == TargetType.CurrentProject)
            {
                ProjectRadioButton.Checked = true;
            }
            else
            {
                TemplateRadioButton.Checked = true;
            }

            ProjectReplaceDescriptLabel.Visible = (target == TargetType.CurrentProject);
            _target = target;
        }

        /// <summary>
        /// Changing SelectedTab raises SelectedIndexChanged, whose handler calls TurnOperation
        /// again and then checks a default target. Building the dialog with Replace therefore
        /// switches the target to the project when that button is enabled, whatever target was
        /// passed in.
        /// </summary>
        private void TurnOperation(OperationType operation)
        {
            if (operation == OperationType.Search)
            {
                TabControl.SelectedTab = SearchTabPage;
            }
            else
            {
                TabControl.SelectedTab = ReplaceTabPage;
            }

        
            if (operation == OperationType.Search)
            {
                // Each tab gets a fixed window height of 300 or 400 pixels, replacing the
                // designer's client size.
                this.Height = 300;
            }
            else
            {
                this.Height = 400;
            }
           
            _operation = operation;
        }
       
        /// <summary>
        /// Validation failures throw BizException after focusing the offending box, so DialogResult
        /// is not set to OK.
        /// </summary>
        private  void Submit()
        {
            _result = new ResultMode { Target = this._target, Operation = this._operation };
            if (this._operation == OperationType.Replace)
            {
                // The seven scope buttons share groupBox3, so at most one is checked. If none is
                // checked, the CurrentTable default stands.
                ReplaceScopeType scope = ReplaceScopeType.CurrentTable;

                if (CurrentTableRadioButton.Checked)
                {
                    scope = ReplaceScopeType.CurrentTable;
                }
                if (SiblingTableRadioButton.Checked)
                {
                    scope = ReplaceScopeType.SiblingTable;
                }
                if (ChildTableRadioButton.Checked)
                {
                    scope = ReplaceScopeType.ChildTable;
                }
                if (AllTableRadioButton.Checked)
                {
                    scope = ReplaceScopeType.AllTable;
                }
                if (AllNodeRadioButton.Checked)
                {
                    scope = ReplaceScopeType.AllNode;
                }
                if (SiblingNodeRadioButton.Checked)
                {
                    scope = ReplaceScopeType.SiblingNode;
                }
                if (ChildNodeRadioButton.Checked)
                {
                    scope = ReplaceScopeType.ChildNode;
                }


                var keywords = this.ReplaceKeywordsComboBox.Text;
                 var replace_to = this.ReplaceToWrodsComboBox.Text;
                if (keywords.IsNullOrWhiteSpace())
                {
                    this.ReplaceKeywordsComboBox.Focus();
                    throw new BizException("请输入替换内容");
                }
                if (replace_to.IsNullOrWhiteSpace())
                {
                    this.ReplaceToWrodsComboBox.Focus();
                    throw new BizException("请输入替换为");
                }
                // Only the trimmed texts are compared, so "abc " against "abc" is rejected. The
                // untrimmed texts are what get stored.
                if (keywords.Trim() == replace_to.Trim())
                {
                    throw new BizException("替换内容和替换为不能相同");
                }
               

                 // MathFull is true only when the full-match button is checked. Otherwise the
                 // partial-match button is the selected one.
                 _result.ReplaceOption = new ReplaceOption { Keywords =keywords, ReplaceWords = replace_to , MathFull =this.ReplaceMatchFullRadioButton.Checked , Scope = scope};
       

            }
            else
            {
                var keywords = this.ProjectSearchKeyComboBox.Text;
                // Node when the table-name button is checked, otherwise Table. The designer checks
                // the Node button by default.
                var scope = this.SearchScopeForNodeRadioButton.Checked == true ? SearchOption.ScopeType.Node : SearchOption.ScopeType.Table;
                if (keywords.IsNullOrWhiteSpace())
                {
                    this.ProjectSearchKeyComboBox.Focus();
                    throw new BizException("请输入查找内容");
                }
                _result.SearchOption = new SearchOption { Keywords = keywords,  Scope = scope };
            }

            // On a dialog shown modally, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;
        } 
        

        #region  --操作逻辑---


        /// <summary>
        /// Once the form appears, the target is reset to the tab's default: template for Search,
        /// project for Replace, when that button is enabled. This overrides the target passed to
        /// the constructor.
        /// </summary>
        private void SearchDialog_Shown(object sender, EventArgs e)
        {
            if (this._operation == OperationType.Search)
            {
                if (this.TemplateRadioButton.Enabled)
                {
                    TemplateRadioButton.Checked = true;
                }
            }
            else
            {
                if (this.ProjectRadioButton.Enabled)
                {
                    ProjectRadioButton.Checked = true;
                }
            }
        }


        /// <summary>
        /// Unchecking a radio button also raises CheckedChanged, so both handlers act only on the
        /// button that became checked.
        /// </summary>
        private void ProjectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (ProjectRadioButton.Checked)
            {
                TurnTarget(TargetType.CurrentProject);
            }
        }

        private void TemplateRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (TemplateRadioButton.Checked)
            {
                TurnTarget(TargetType.CurrentTemplate);
            }
        }

        /// <summary>
        /// A tab switch also resets the target to the tab's default, matching SearchDialog_Shown.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabControl.SelectedTab == SearchTabPage)
            {
                TurnOperation(OperationType.Search);
                if (TemplateRadioButton.Enabled)
                {
                    TemplateRadioButton.Checked = true;
                }
            }
            else
            {
                TurnOperation(OperationType.Replace);
                if (ProjectRadioButton.Enabled)
                {
                    ProjectRadioButton.Checked = true;
                }
               
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Submit();

        }
      
       

        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            Submit();
        }

        /// <summary>
        /// Gives the base dialog's enter handling the same path as the two action buttons.
        /// </summary>
        protected override void EnterHandler()
        {
            Submit();
        }

        #endregion
        #region --结果集---

        /// <summary>
        /// Read after the dialog returns OK. SearchOption or ReplaceOption is filled according to
        /// Operation.
        /// </summary>
        public ResultMode Result
        {
            get { return _result; }
        }
        /// <summary>
        /// 查找选项
        /// </summary>
        public class SearchOption
        {
            public enum ScopeType { Node, Table }
            public String Keywords { set; get; }
            public ScopeType Scope { set; get; }
        }
        public class ReplaceOption
        {
            public String Keywords { set; get; }
            public String ReplaceWords { set; get; }

            /// <summary>
            /// 替换范围
            /// </summary>
            public ReplaceScopeType Scope { set; get; }
            /// <summary>
            /// 是否全匹配
            /// </summary>
            public Boolean MathFull { get; set; }
          

        }
       
        /// <summary>
        /// 查找替换的结果
        /// </summary>
        public class ResultMode
        {
            /// <summary>
            /// Submit sets exactly one of SearchOption and ReplaceOption, matching Operation. The
            /// other stays null.
            /// </summary>
            public TargetType Target { get; set; }
            public OperationType Operation { get; set; }
            public SearchOption SearchOption { set; get; }
            public ReplaceOption ReplaceOption { set; get; }
        }

        #endregion

        #region 设计器生成的代码

        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.RadioButton TemplateRadioButton;
        private System.Windows.Forms.RadioButton ProjectRadioButton;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage SearchTabPage;
        private System.Windows.Forms.TabPage ReplaceTabPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton SearchScopeForTableRadioButton;
        private System.Windows.Forms.RadioButton SearchScopeForNodeRadioButton;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.ComboBox ProjectSearchKeyComboBox;
        private System.Windows.Forms.Button ReplaceButton;
        private System.Windows.Forms.ComboBox ReplaceKeywordsComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ReplaceToWrodsComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// button4 and button1 are the per-tab cancel buttons. Their DialogResult is Cancel, so
        /// they close the dialog without calling Submit.
        /// </summary>
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton ReplaceMatchFuzzyRadioButton;
        private System.Windows.Forms.Label ProjectReplaceDescriptLabel;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton ReplaceMatchFullRadioButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ChildNodeRadioButton;
        private System.Windows.Forms.RadioButton SiblingNodeRadioButton;
        private System.Windows.Forms.RadioButton AllNodeRadioButton;
        private System.Windows.Forms.RadioButton AllTableRadioButton;
        private System.Windows.Forms.RadioButton ChildTableRadioButton;
        private System.Windows.Forms.RadioButton SiblingTableRadioButton;
        private System.Windows.Forms.RadioButton CurrentTableRadioButton;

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
      
        /// <summary>
        /// Wires the CheckedChanged, SelectedIndexChanged, Click and Shown handlers and sets the
        /// default checked buttons. It must run before the constructor writes Checked or
        /// SelectedTab, because those writes rely on the handlers to re-enter TurnTarget and
        /// TurnOperation.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.TemplateRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.SearchTabPage = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.SearchButton = new System.Windows.Forms.Button();
            this.ProjectSearchKeyComboBox = new System.Windows.Forms.ComboBox();
            this.SearchScopeForTableRadioButton = new System.Windows.Forms.RadioButton();
            this.SearchScopeForNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ReplaceTabPage = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ReplaceMatchFullRadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaceMatchFuzzyRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ChildNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.SiblingNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.AllNodeRadioButton = new System.Windows.Forms.RadioButton();
            this.AllTableRadioButton = new System.Windows.Forms.RadioButton();
            this.ChildTableRadioButton = new System.Windows.Forms.RadioButton();
            this.SiblingTableRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrentTableRadioButton = new System.Windows.Forms.RadioButton();
            this.ProjectReplaceDescriptLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.ReplaceButton = new System.Windows.Forms.Button();
            this.ReplaceToWrodsComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ReplaceKeywordsComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.SearchTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ReplaceTabPage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.TemplateRadioButton);
            this.GroupBox1.Controls.Add(this.ProjectRadioButton);
            this.GroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBox1.Location = new System.Drawing.Point(10, 0);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(492, 40);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            // 
            // TemplateRadioButton
            // 
            this.TemplateRadioButton.AutoSize = true;
            this.TemplateRadioButton.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TemplateRadioButton.Location = new System.Drawing.Point(93, 15);
            this.TemplateRadioButton.Name = "TemplateRadioButton";
            this.TemplateRadioButton.Size = new System.Drawing.Size(55, 18);
            this.TemplateRadioButton.TabIndex = 1;
            this.TemplateRadioButton.Text = "模板";
            this.TemplateRadioButton.UseVisualStyleBackColor = true;
            this.TemplateRadioButton.CheckedChanged += new System.EventHandler(this.TemplateRadioButton_CheckedChanged);
            // 
            // ProjectRadioButton
            // 
            this.ProjectRadioButton.AutoSize = true;
            this.ProjectRadioButton.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProjectRadioButton.Location = new System.Drawing.Point(10, 15);
            this.ProjectRadioButton.Name = "ProjectRadioButton";
            this.ProjectRadioButton.Size = new System.Drawing.Size(55, 18);
            this.ProjectRadioButton.TabIndex = 0;
            this.ProjectRadioButton.Text = "工程";
            this.ProjectRadioButton.UseVisualStyleBackColor = true;
            this.ProjectRadioButton.CheckedChanged += new System.EventHandler(this.ProjectRadioButton_CheckedChanged);
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.SearchTabPage);
            this.TabControl.Controls.Add(this.ReplaceTabPage);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(10, 40);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(492, 322);
            this.TabControl.TabIndex = 1;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // SearchTabPage
            // 
            this.SearchTabPage.Controls.Add(this.panel2);
            this.SearchTabPage.Controls.Add(this.ProjectSearchKeyComboBox);
            this.SearchTabPage.Controls.Add(this.SearchScopeForTableRadioButton);
            this.SearchTabPage.Controls.Add(this.SearchScopeForNodeRadioButton);
            this.SearchTabPage.Controls.Add(this.label2);
            this.SearchTabPage.Controls.Add(this.label1);
            this.SearchTabPage.Location = new System.Drawing.Point(4, 22);
            this.SearchTabPage.Name = "SearchTabPage";
            this.SearchTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SearchTabPage.Size = new System.Drawing.Size(484, 296);
            this.SearchTabPage.TabIndex = 0;
            this.SearchTabPage.Text = "查找";
            this.SearchTabPage.UseVisualStyleBackColor = true;
        
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.SearchButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 253);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(478, 40);
            this.panel2.TabIndex = 15;
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(185, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 26);
            this.button4.TabIndex = 11;
            this.button4.Text = "取消";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new System.Drawing.Point(98, 3);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(75, 25);
            this.SearchButton.TabIndex = 5;
            this.SearchButton.Text = "开始查找";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // ProjectSearchKeyComboBox
            // 
            this.ProjectSearchKeyComboBox.FormattingEnabled = true;
            this.ProjectSearchKeyComboBox.Location = new System.Drawing.Point(101, 36);
            this.ProjectSearchKeyComboBox.Name = "ProjectSearchKeyComboBox";
            this.ProjectSearchKeyComboBox.Size = new System.Drawing.Size(356, 20);
            this.ProjectSearchKeyComboBox.TabIndex = 7;
            // 
            // SearchScopeForTableRadioButton
            // 
            this.SearchScopeForTableRadioButton.AutoSize = true;
            this.SearchScopeForTableRadioButton.Location = new System.Drawing.Point(188, 78);
            this.SearchScopeForTableRadioButton.Name = "SearchScopeForTableRadioButton";
            this.SearchScopeForTableRadioButton.Size = new System.Drawing.Size(71, 16);
            this.SearchScopeForTableRadioButton.TabIndex = 4;
            this.SearchScopeForTableRadioButton.Text = "表格内容";
            this.SearchScopeForTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // SearchScopeForNodeRadioButton
            // 
            this.SearchScopeForNodeRadioButton.AutoSize = true;
            this.SearchScopeForNodeRadioButton.Checked = true;
            this.SearchScopeForNodeRadioButton.Location = new System.Drawing.Point(101, 78);
            this.SearchScopeForNodeRadioButton.Name = "SearchScopeForNodeRadioButton";
            this.SearchScopeForNodeRadioButton.Size = new System.Drawing.Size(71, 16);
            this.SearchScopeForNodeRadioButton.TabIndex = 3;
            this.SearchScopeForNodeRadioButton.TabStop = true;
            this.SearchScopeForNodeRadioButton.Text = "表格名称";
            this.SearchScopeForNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "查找范围：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找内容：";
            // 
            // ReplaceTabPage
            // 
            this.ReplaceTabPage.Controls.Add(this.groupBox4);
            this.ReplaceTabPage.Controls.Add(this.groupBox3);
            this.ReplaceTabPage.Controls.Add(this.ProjectReplaceDescriptLabel);
            this.ReplaceTabPage.Controls.Add(this.panel1);
            this.ReplaceTabPage.Controls.Add(this.ReplaceToWrodsComboBox);
            this.ReplaceTabPage.Controls.Add(this.label4);
            this.ReplaceTabPage.Controls.Add(this.ReplaceKeywordsComboBox);
            this.ReplaceTabPage.Controls.Add(this.label3);
            this.ReplaceTabPage.Location = new System.Drawing.Point(4, 22);
            this.ReplaceTabPage.Name = "ReplaceTabPage";
            this.ReplaceTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ReplaceTabPage.Size = new System.Drawing.Size(484, 296);
            this.ReplaceTabPage.TabIndex = 1;
            this.ReplaceTabPage.Text = "替换";
            this.ReplaceTabPage.UseVisualStyleBackColor = true;
          
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ReplaceMatchFullRadioButton);
            this.groupBox4.Controls.Add(this.ReplaceMatchFuzzyRadioButton);
            this.groupBox4.Location = new System.Drawing.Point(320, 114);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(137, 109);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "匹配类型";
            // 
            // ReplaceMatchFullRadioButton
            // 
            this.ReplaceMatchFullRadioButton.AutoSize = true;
            this.ReplaceMatchFullRadioButton.Checked = true;
            this.ReplaceMatchFullRadioButton.Location = new System.Drawing.Point(20, 22);
            this.ReplaceMatchFullRadioButton.Name = "ReplaceMatchFullRadioButton";
            this.ReplaceMatchFullRadioButton.Size = new System.Drawing.Size(71, 16);
            this.ReplaceMatchFullRadioButton.TabIndex = 24;
            this.ReplaceMatchFullRadioButton.TabStop = true;
            this.ReplaceMatchFullRadioButton.Text = "完全匹配";
            this.ReplaceMatchFullRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReplaceMatchFuzzyRadioButton
            // 
            this.ReplaceMatchFuzzyRadioButton.AutoSize = true;
            this.ReplaceMatchFuzzyRadioButton.Location = new System.Drawing.Point(20, 48);
            this.ReplaceMatchFuzzyRadioButton.Name = "ReplaceMatchFuzzyRadioButton";
            this.ReplaceMatchFuzzyRadioButton.Size = new System.Drawing.Size(71, 16);
            this.ReplaceMatchFuzzyRadioButton.TabIndex = 25;
            this.ReplaceMatchFuzzyRadioButton.Text = "部分匹配";
            this.ReplaceMatchFuzzyRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ChildNodeRadioButton);
            this.groupBox3.Controls.Add(this.SiblingNodeRadioButton);
            this.groupBox3.Controls.Add(this.AllNodeRadioButton);
            this.groupBox3.Controls.Add(this.AllTableRadioButton);
            this.groupBox3.Controls.Add(this.ChildTableRadioButton);
            this.groupBox3.Controls.Add(this.SiblingTableRadioButton);
            this.groupBox3.Controls.Add(this.CurrentTableRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(32, 114);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(282, 109);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "替换范围";
            // 
            // ChildNodeRadioButton
            // 
            this.ChildNodeRadioButton.AutoSize = true;
            this.ChildNodeRadioButton.Location = new System.Drawing.Point(143, 41);
            this.ChildNodeRadioButton.Name = "ChildNodeRadioButton";
            this.ChildNodeRadioButton.Size = new System.Drawing.Size(95, 16);
            this.ChildNodeRadioButton.TabIndex = 6;
            this.ChildNodeRadioButton.Text = "下级表格名称";
            this.ChildNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // SiblingNodeRadioButton
            // 
            this.SiblingNodeRadioButton.AutoSize = true;
            this.SiblingNodeRadioButton.Location = new System.Drawing.Point(143, 21);
            this.SiblingNodeRadioButton.Name = "SiblingNodeRadioButton";
            this.SiblingNodeRadioButton.Size = new System.Drawing.Size(95, 16);
            this.SiblingNodeRadioButton.TabIndex = 5;
            this.SiblingNodeRadioButton.Text = "同级表格名称";
            this.SiblingNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // AllNodeRadioButton
            // 
            this.AllNodeRadioButton.AutoSize = true;
            this.AllNodeRadioButton.Location = new System.Drawing.Point(143, 59);
            this.AllNodeRadioButton.Name = "AllNodeRadioButton";
            this.AllNodeRadioButton.Size = new System.Drawing.Size(95, 16);
            this.AllNodeRadioButton.TabIndex = 4;
            this.AllNodeRadioButton.Text = "所有表格名称";
            this.AllNodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // AllTableRadioButton
            // 
            this.AllTableRadioButton.AutoSize = true;
            this.AllTableRadioButton.Location = new System.Drawing.Point(16, 77);
            this.AllTableRadioButton.Name = "AllTableRadioButton";
            this.AllTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.AllTableRadioButton.TabIndex = 3;
            this.AllTableRadioButton.Text = "所有表格内容";
            this.AllTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // ChildTableRadioButton
            // 
            this.ChildTableRadioButton.AutoSize = true;
            this.ChildTableRadioButton.Location = new System.Drawing.Point(16, 58);
            this.ChildTableRadioButton.Name = "ChildTableRadioButton";
            this.ChildTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.ChildTableRadioButton.TabIndex = 2;
            this.ChildTableRadioButton.Text = "下级表格内容";
            this.ChildTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // SiblingTableRadioButton
            // 
            this.SiblingTableRadioButton.AutoSize = true;
            this.SiblingTableRadioButton.Location = new System.Drawing.Point(16, 39);
            this.SiblingTableRadioButton.Name = "SiblingTableRadioButton";
            this.SiblingTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.SiblingTableRadioButton.TabIndex = 1;
            this.SiblingTableRadioButton.Text = "同级表格内容";
            this.SiblingTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // CurrentTableRadioButton
            // 
            this.CurrentTableRadioButton.AutoSize = true;
            this.CurrentTableRadioButton.Checked = true;
            this.CurrentTableRadioButton.Location = new System.Drawing.Point(16, 20);
            this.CurrentTableRadioButton.Name = "CurrentTableRadioButton";
            this.CurrentTableRadioButton.Size = new System.Drawing.Size(95, 16);
            this.CurrentTableRadioButton.TabIndex = 0;
            this.CurrentTableRadioButton.TabStop = true;
            this.CurrentTableRadioButton.Text = "当前表格内容";
            this.CurrentTableRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProjectReplaceDescriptLabel
            // 
            this.ProjectReplaceDescriptLabel.AutoSize = true;
            this.ProjectReplaceDescriptLabel.ForeColor = System.Drawing.Color.Red;
            this.ProjectReplaceDescriptLabel.Location = new System.Drawing.Point(101, 19);
            this.ProjectReplaceDescriptLabel.Name = "ProjectReplaceDescriptLabel";
            this.ProjectReplaceDescriptLabel.Size = new System.Drawing.Size(293, 12);
            this.ProjectReplaceDescriptLabel.TabIndex = 26;
            this.ProjectReplaceDescriptLabel.Text = "工程基本信息请到工程概况里替换（文件->工程概况）";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.ReplaceButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 253);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 40);
            this.panel1.TabIndex = 14;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(185, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 26);
            this.button1.TabIndex = 12;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // ReplaceButton
            // 
            this.ReplaceButton.Location = new System.Drawing.Point(98, 3);
            this.ReplaceButton.Name = "ReplaceButton";
            this.ReplaceButton.Size = new System.Drawing.Size(75, 25);
            this.ReplaceButton.TabIndex = 10;
            this.ReplaceButton.Text = "替换";
            this.ReplaceButton.UseVisualStyleBackColor = true;
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // ReplaceToWrodsComboBox
            // 
            this.ReplaceToWrodsComboBox.FormattingEnabled = true;
            this.ReplaceToWrodsComboBox.Location = new System.Drawing.Point(101, 77);
            this.ReplaceToWrodsComboBox.Name = "ReplaceToWrodsComboBox";
            this.ReplaceToWrodsComboBox.Size = new System.Drawing.Size(356, 20);
            this.ReplaceToWrodsComboBox.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "替换为：";
            // 
            // ReplaceKeywordsComboBox
            // 
            this.ReplaceKeywordsComboBox.FormattingEnabled = true;
            this.ReplaceKeywordsComboBox.Location = new System.Drawing.Point(101, 37);
            this.ReplaceKeywordsComboBox.Name = "ReplaceKeywordsComboBox";
            this.ReplaceKeywordsComboBox.Size = new System.Drawing.Size(356, 20);
            this.ReplaceKeywordsComboBox.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "替换内容：";
            // 
            // SearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 372);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.GroupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialog";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.ShowIcon = false;
            this.Text = "查找/替换";
            this.Shown += new System.EventHandler(this.SearchDialog_Shown);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.TabControl.ResumeLayout(false);
            this.SearchTabPage.ResumeLayout(false);
            this.SearchTabPage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ReplaceTabPage.ResumeLayout(false);
            this.ReplaceTabPage.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
