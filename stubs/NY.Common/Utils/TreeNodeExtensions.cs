// Stand-in for the tree-node extension methods of NY.Common.Utils (in-house framework): written from its callers.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace NY.Common.Utils
{
    public static class TreeNodeExtensions
    {
        /// <summary>
        /// forefather 是否为 node 的上级（任意层）
        /// </summary>
        public static bool IsForefather(this TreeNode forefather, TreeNode node)
        {
            for (var parent = node?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == forefather)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 对所有子孙（不含自身）执行 action
        /// </summary>
        public static void EachChildsDo<T>(this T node, XFunc<IEnumerable, T> getChilds, XAction<T> action)
        {
            foreach (T child in getChilds(node))
            {
                action(child);
                EachChildsDo(child, getChilds, action);
            }
        }

        public static void EachDo<T>(this IEnumerable<T> source, XAction<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// 与上一个同级节点交换位置
        /// </summary>
        public static void MoveUp(this TreeNode node)
        {
            Move(node, -1);
        }

        /// <summary>
        /// 与下一个同级节点交换位置
        /// </summary>
        public static void MoveDown(this TreeNode node)
        {
            Move(node, 1);
        }

        private static void Move(TreeNode node, int offset)
        {
            var nodes = node.Parent != null ? node.Parent.Nodes : node.TreeView?.Nodes;
            var index = node.Index + offset;
            if (nodes == null || index < 0 || index >= nodes.Count)
                return;
            var treeView = node.TreeView;
            var selected = treeView != null && treeView.SelectedNode == node;
            node.Remove();
            nodes.Insert(index, node);
            if (selected)
                treeView.SelectedNode = node;
        }
    }
}
