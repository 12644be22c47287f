/*
 * Tells whether a cell document holds BaoYan settings: it returns true only when
 * global_baoyan_data exists and is non-empty, the same variable BaoYanModel uses.
 */
using AxCELL50Lib;

namespace WELMEREL.Cell.BaoYan
{
    public class Utils
    {
        /// <summary>
        /// 是否為新版本的报验表
        /// </summary>
        /// <returns></returns>
        public static bool IsV2BaoYan(AxCell cell)
        {
            string data = null;
            if (cell.GetStringVar("global_baoyan_data", ref data))
            {
                if (!string.IsNullOrEmpty(data))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
