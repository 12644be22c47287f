/*
 * Walks, filters and reorders WinForms TreeView nodes. GetAllNodes and GetChildNodes yield lazily
 * in pre-order: a node, then its first child, then its next sibling, then the nearest ancestor's
 * next sibling. Each step is computed from the current node, so changing the tree mid-enumeration
 * changes what comes next. The Limited variants stop at a given parent so that walk stays inside
 * one subtree. DealWithSelectedNodes drops selected nodes nested under other selected ones, and
 * MoveUp/MoveDown swap a node with a neighbouring sibling.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Utils;

namespace FENSATRA.App.v2.Utils
{
    class TreeNodeUtils
    {
        /// <summary>
        /// 获取父节点的下一个兄弟节点
        /// </summary>
        private static TreeNode GetParentNext(TreeNode node)
        {
            if (node.Parent == null)
            {
                return null;
            }
            else if (node.Parent.NextNode == null)
            {
                return GetParentNext(node.Parent);
            }
            return node.Parent.NextNode;
        }

        /// <summary>
        /// 遍历每一个节点
        /// </summary>
        public static IEnumerable<TreeNode> GetAllNodes(TreeView treeView)
        {
            // A null view or empty tree yields nothing. For example, roots A (children A1, A2) and
            // B are yielded as A, A1, A2, B.
            if (treeView != null && treeView.Nodes.Count > 0)
            {
                var current = treeView.Nodes[0];
                do
                {
                    yield return current;
                    current = GetNextNode(current);
                }
                while (current != null);
            }
        }

        /// <summary>
        /// 获取某个节点的所有子节点
        /// </summary>
        public static IEnumerable<TreeNode> GetChildNodes(TreeNode parentNode)
        {
            // parentNode itself is not yielded, and a null parentNode throws.
            if (parentNode.Nodes.Count > 0)
            {
                var current = parentNode.Nodes[0];
                do
                {
                    yield return current;
                    current = GetNextNodeLimited(current, parentNode);
                }
                while (current != null);
            }
        }

        /// <summary>
        /// 遍历当前节点的下一个节点
        /// </summary>
        private static TreeNode GetNextNode(TreeNode node)
        {
            // Order of choice: first child, else next sibling, else the nearest ancestor's next
            // sibling.
            if (node.Nodes.Count > 0)
            {
                return node.Nodes[0];
            }
            else if (node.NextNode != null)
            {
                return node.NextNode;
            }
            return GetParentNext(node);
        }

        /// <summary>
        /// 获取父节点的兄弟节点
        /// </summary>
        private static TreeNode GetParentNextLimited(TreeNode node, TreeNode limitedNode)
        {
            // Climbs like GetParentNext but returns null on reaching limitedNode. Example: P with
            // children C1 (child C1a) and C2. After C1a it climbs to C1 and yields C2; after C2
            // the parent is P, so the walk ends.
            if (node.Parent == null)
            {
                return null;
            }
            else if (node.Parent == limitedNode)
            {
                return null;
            }
            else if (node.Parent.NextNode == null)
            {
                return GetParentNextLimited(node.Parent, limitedNode);
            }
            return node.Parent.NextNode;
        }
        /// <summary>
        /// 遍历本节点的下一个节点
        /// 1、下一个节点的计算范围限制在本节点的子节点内
        /// 2、当遍历完本节点的子节点后返回null
        /// 若本节点没有子节点则返回null
        /// </summary>
        private static TreeNode GetNextNodeLimited(TreeNode node, TreeNode limitedNode)
        {
            if (node.Nodes.Count > 0)
            {
                return node.Nodes[0];
            }
            else if (node.NextNode != null)
            {
                return node.NextNode;
            }
            return GetParentNextLimited(node, limitedNode);
        }

        /// <summary>
        /// 将获取到的选中的节点重新进行处理，排除被包含节点而不被节点
        /// </summary>
        /// <param name="nodes">被选中的节点</param>
        public static List<TreeNode> DealWithSelectedNodes(List<TreeNode> nodes)
        {
            // tmp gathers each node for which some other selected node's IsForefather(node) is
            // true; those nodes are left out below. The nested loops make this quadratic in the
            // number of selected nodes.
            List<TreeNode> tmp = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                foreach (TreeNode node2 in nodes)
                {
                    if (node != node2)
                    {
                        if (node2.IsForefather(node))
                        {
                            if (!tmp.Contains(node))
                            {
                                tmp.Add(node);
                            }
                        }
                    }
                }
            }

            List<TreeNode> result = new List<TreeNode>();
            // The result keeps the original order and also drops null entries.
            foreach (TreeNode node in nodes)
            {
                if (node != null && !tmp.Contains(node))
                {
                    result.Add(node);
                }
            }
            return result;
        }

        /// <summary>
        /// 向上交换节点
        /// </summary>
        public static bool MoveUp(TreeNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            // A node with no previous sibling is left in place and false is returned.
            TreeNode pren = node.PrevNode;
            if (pren == null)
            {
                return false;
            }

            TreeNodeCollection tns;
            // Root-level nodes have no Parent, so the TreeView's root collection is used.
            if (node.Parent != null)
            {
                tns = node.Parent.Nodes;
            }
            else
            {
                tns = node.TreeView.Nodes;
            }
            // Removing first makes pren's index the slot in front of it. Example: [X, P, N]
            // becomes [X, P]; IndexOf(P) is 1, and inserting there gives [X, N, P].
            tns.Remove(node);
            tns.Insert(tns.IndexOf(pren), node);

            return true;
        }

        /// <summary>
        /// 向下移节点
        /// </summary>
        public static bool MoveDown(TreeNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            TreeNode nexn = node.NextNode;
            if (nexn == null)
            {
                return false;
            }

            TreeNodeCollection tns;
            if (node.Parent != null)
            {
                tns = node.Parent.Nodes;
            }
            else
            {
                tns = node.TreeView.Nodes;
            }
            tns.Remove(node);
            // Inserting before the node after nexn puts node just behind nexn; if nexn was last,
            // node is appended. Example: [N, A, B] becomes [A, B], and inserting at IndexOf(B)=1
            // gives [A, N, B].
            if (nexn.NextNode != null)
            {
                tns.Insert(tns.IndexOf(nexn.NextNode), node);
            }
            else
            {
                tns.Add(node);
            }

            return true;
        }
    }
}
