/*
 * Holds static readonly label strings ending in "[]"; the nested AreaVar class is empty.
 */
namespace FENSATRA.App.Business
{
    class CellVars
    {
        public class CellVar
        {
            public static readonly string FbZfbGcmc = "分部(子分部)工程名称[]";
            public static readonly string FxGcmc = "分项工程名称[]";
        }
        public class AreaVar
        {

        }
    }
}
