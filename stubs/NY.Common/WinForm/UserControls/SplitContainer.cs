// Stand-in for NY.Common.WinForm.UserControls.SplitContainer / SplitContainerType (in-house framework): written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace NY.Common.WinForm.UserControls
{
    /// <summary>
    /// 分割条上折叠按钮的样式（NoShow 不显示按钮）
    /// </summary>
    public enum SplitContainerType
    {
        NoShow,
        Tip,
        Horizontal2,
        Vertical,
        发展型
    }

    /// <summary>
    /// 分割条中间画一个折叠按钮：点击折叠/展开 FixedPanel 一侧（未设置时为 Panel1），分割条保留
    /// </summary>
    public class SplitContainer : global::System.Windows.Forms.SplitContainer
    {
        private SplitContainerType _splitterType = SplitContainerType.Tip;
        private bool _isCollapse;
        private bool _hover;
        private int _expandedDistance;
        private int _expandedMinSize;

        public SplitContainer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ButtonSize = 60;
            ButtonTextColor = SystemColors.ControlText;
            ButtonHoverTextColor = SystemColors.HighlightText;
            ButtonBackgroundColor = SystemColors.ControlDark;
            ButtonHoverBackgroundColor = SystemColors.Highlight;
        }

        public SplitContainerType SplitterType
        {
            get { return _splitterType; }
            set { _splitterType = value; Invalidate(); }
        }

        public int ButtonSize { get; set; }
        public Color ButtonTextColor { get; set; }
        public Color ButtonHoverTextColor { get; set; }
        public Color ButtonBackgroundColor { get; set; }
        public Color ButtonHoverBackgroundColor { get; set; }

        public bool IsCollapse
        {
            get { return _isCollapse; }
            set
            {
                if (_isCollapse == value) return;
                _isCollapse = value;
                var panel2 = FixedPanel == FixedPanel.Panel2;
                if (value)
                {
                    _expandedDistance = SplitterDistance;
                    _expandedMinSize = panel2 ? Panel2MinSize : Panel1MinSize;
                    if (panel2)
                    {
                        Panel2MinSize = 0;
                        SplitterDistance = (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth;
                    }
                    else
                    {
                        Panel1MinSize = 0;
                        SplitterDistance = 0;
                    }
                }
                else
                {
                    SplitterDistance = _expandedDistance;
                    if (panel2) Panel2MinSize = _expandedMinSize; else Panel1MinSize = _expandedMinSize;
                }
                Invalidate();
            }
        }

        private Rectangle ButtonRectangle
        {
            get
            {
                var r = SplitterRectangle;
                return Orientation == Orientation.Vertical
                    ? new Rectangle(r.X, r.Y + (r.Height - ButtonSize) / 2, r.Width, ButtonSize)
                    : new Rectangle(r.X + (r.Width - ButtonSize) / 2, r.Y, ButtonSize, r.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SplitterType == SplitContainerType.NoShow) return;
            var rect = ButtonRectangle;
            using (var back = new SolidBrush(_hover ? ButtonHoverBackgroundColor : ButtonBackgroundColor))
            using (var fore = new SolidBrush(_hover ? ButtonHoverTextColor : ButtonTextColor))
            {
                e.Graphics.FillRectangle(back, rect);
                // 三角形指向点击后分割条移动的方向
                var toPanel1 = (FixedPanel != FixedPanel.Panel2) != IsCollapse;
                var x = rect.X + rect.Width / 2;
                var y = rect.Y + rect.Height / 2;
                var d = toPanel1 ? -3 : 3;
                e.Graphics.FillPolygon(fore, Orientation == Orientation.Vertical
                    ? new[] { new Point(x + d, y), new Point(x - d, y - 5), new Point(x - d, y + 5) }
                    : new[] { new Point(x, y + d), new Point(x - 5, y - d), new Point(x + 5, y - d) });
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (SplitterType != SplitContainerType.NoShow && e.Button == MouseButtons.Left && ButtonRectangle.Contains(e.Location))
            {
                IsCollapse = !IsCollapse;
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var hover = SplitterType != SplitContainerType.NoShow && ButtonRectangle.Contains(e.Location);
            if (hover != _hover)
            {
                _hover = hover;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(global::System.EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }
    }
}
