/*
 * Replace scopes over tables and nodes, with fixed explicit values 0 to 6.
 */
namespace FENSATRA.App.Models
{
    public enum ReplaceScopeType
    {
        CurrentTable = 0,
        SiblingTable = 1,
        ChildTable = 2,
        AllTable = 3,
        SiblingNode = 4,
        ChildNode = 5,
        AllNode = 6,
    }

}
