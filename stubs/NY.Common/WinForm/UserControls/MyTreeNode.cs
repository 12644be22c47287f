// Stand-in for NY.Common.WinForm.UserControls.MyTreeNode (in-house framework): written from its callers.
using System.Windows.Forms;

namespace NY.Common.WinForm.UserControls
{
    /// <summary>
    /// MyTreeView 的节点（MyTreeView.Find 的返回类型）
    /// </summary>
    public class MyTreeNode : TreeNode
    {
    }
}
