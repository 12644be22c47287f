// Stand-in for NY.Common.WinForm.UserControls.MyTreeView (in-house framework): written from its callers.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NY.Common.WinForm.UserControls
{
    /// <summary>
    /// 树：当前节点（CurrentNode，按 CurrentNodeBackColor/CurrentNodeFontStyle 绘制）与多选（Ctrl 切换、Shift 连选）。
    /// 鼠标点击改变当前节点时（双击的第二下也算）触发 TreeNodeChanged，NodeChangeMouseClicks 为点击次数（代码设置时为 0）。
    /// </summary>
    public class MyTreeView : TreeView
    {
        public delegate void TreeNodeChangedHandle(TreeNode node, global::System.EventArgs args);

        public delegate void TreeNodeDoubleClickHandle(TreeNode node, global::System.EventArgs args);

        public delegate void TreeNodeSigleClickHandle(TreeNode node, global::System.EventArgs args);

        public event TreeNodeChangedHandle TreeNodeChanged;
        public event TreeNodeDoubleClickHandle TreeNodeDoubleClick;
        public event TreeNodeSigleClickHandle TreeNodeSigleClick;

        private readonly List<TreeNode> _selectedNodes = new List<TreeNode>();
        private TreeNode _currentNode;
        private FontStyle _currentNodeFontStyle = FontStyle.Bold;
        private Color _currentNodeBackColor = SystemColors.Highlight;

        public TreeNode CurrentNode
        {
            get { return _currentNode != null && _currentNode.TreeView == this ? _currentNode : null; }
        }

        /// <summary>
        /// 选中的节点（新列表；已从树中移除的不算）
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get { return _selectedNodes.FindAll(m => m.TreeView == this); }
        }

        public int NodeChangeMouseClicks { get; private set; }

        public FontStyle CurrentNodeFontStyle
        {
            get { return _currentNodeFontStyle; }
            set { _currentNodeFontStyle = value; Invalidate(); }
        }

        public Color CurrentNodeBackColor
        {
            get { return _currentNodeBackColor; }
            set { _currentNodeBackColor = value; Invalidate(); }
        }

        /// <summary>
        /// 设为当前节点（也是唯一选中节点）；selectIt 为 true 且节点有变化时触发 TreeNodeChanged（如同用户选中）
        /// </summary>
        public void SetCurrentNode(TreeNode node, bool selectIt = false)
        {
            var changed = node != CurrentNode;
            _currentNode = node;
            _selectedNodes.Clear();
            if (node != null)
            {
                _selectedNodes.Add(node);
                SelectedNode = node;
            }
            NodeChangeMouseClicks = 0;
            Invalidate();
            if (selectIt && changed)
                TreeNodeChanged?.Invoke(node, global::System.EventArgs.Empty);
        }

        /// <summary>
        /// 按 Name（Id）在全部节点中查找
        /// </summary>
        public MyTreeNode Find(string id)
        {
            var nodes = Nodes.Find(id, true);
            return nodes.Length > 0 ? nodes[0] as MyTreeNode : null;
        }

        /// <summary>
        /// 全部节点（先序）
        /// </summary>
        public IEnumerable<TreeNode> GetAllNodes()
        {
            var stack = new Stack<TreeNode>();
            for (var i = Nodes.Count - 1; i >= 0; i--) stack.Push(Nodes[i]);
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                for (var i = node.Nodes.Count - 1; i >= 0; i--) stack.Push(node.Nodes[i]);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = HitTest(e.Location);
            var node = hit.Node;
            if (node != null && hit.Location != TreeViewHitTestLocations.PlusMinus && hit.Location != TreeViewHitTestLocations.StateImage)
            {
                if (e.Button == MouseButtons.Left)
                    Select(node, ModifierKeys);
                else if (!_selectedNodes.Contains(node))
                    Select(node, Keys.None);
                var changed = node != CurrentNode;
                _currentNode = node;
                SelectedNode = node;
                NodeChangeMouseClicks = e.Clicks;
                Invalidate();
                if (changed || e.Clicks == 2)
                    TreeNodeChanged?.Invoke(node, global::System.EventArgs.Empty);
                if (e.Button == MouseButtons.Left)
                {
                    if (e.Clicks == 2)
                        TreeNodeDoubleClick?.Invoke(node, global::System.EventArgs.Empty);
                    else
                        TreeNodeSigleClick?.Invoke(node, global::System.EventArgs.Empty);
                }
            }
            base.OnMouseDown(e);
        }

        private void Select(TreeNode node, Keys modifiers)
        {
            if ((modifiers & Keys.Control) == Keys.Control)
            {
                if (!_selectedNodes.Remove(node)) _selectedNodes.Add(node);
            }
            else if ((modifiers & Keys.Shift) == Keys.Shift && CurrentNode != null)
            {
                // 从当前节点到点击节点之间（按显示顺序）的可见节点
                _selectedNodes.Clear();
                var from = CurrentNode.Bounds.Top;
                var to = node.Bounds.Top;
                for (var n = from <= to ? CurrentNode : node; n != null; n = n.NextVisibleNode)
                {
                    _selectedNodes.Add(n);
                    if (n == (from <= to ? node : CurrentNode)) break;
                }
            }
            else
            {
                _selectedNodes.Clear();
                _selectedNodes.Add(node);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // 键盘移动选中节点时同样改变当前节点
            if (e.Action == TreeViewAction.ByKeyboard && e.Node != CurrentNode)
            {
                SetCurrentNode(e.Node, true);
            }
            base.OnAfterSelect(e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (e.Bounds.IsEmpty) return;
            var nodeFont = e.Node.NodeFont ?? Font;
            var selected = _selectedNodes.Contains(e.Node);
            var backColor = selected ? CurrentNodeBackColor : e.Node.BackColor.IsEmpty ? BackColor : e.Node.BackColor;
            var foreColor = selected ? SystemColors.HighlightText : e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
            using (var font = new Font(nodeFont, e.Node == CurrentNode ? CurrentNodeFontStyle : nodeFont.Style))
            using (var brush = new SolidBrush(backColor))
            {
                var size = TextRenderer.MeasureText(e.Graphics, e.Node.Text, font);
                var bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, size.Width, e.Bounds.Height);
                e.Graphics.FillRectangle(brush, bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, bounds, foreColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            }
            base.OnDrawNode(e);
        }
    }
}
