using System.Reflection;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 程序集信息：产品名称（AssemblyProduct 特性，没有时由程序推断）和版本号
    /// </summary>
    public static class AssemblyInfos
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public static string AssemblyProduct
        {
            get { return Application.ProductName; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public static string AssemblyVersion
        {
            // ToString gives all four parts of this assembly's version, e.g. 1.2.0.0.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
