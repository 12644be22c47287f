// Stand-in for NY.Common.Entities.TreeNode (in-house framework): only the target of an unused alias.
namespace NY.Common.Entities
{
    public class TreeNode
    {
    }
}
