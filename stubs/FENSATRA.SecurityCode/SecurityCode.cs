// Stand-in for the dongle/security layer FENSATRA.SecurityCode: no dongle is ever present here.
using System;
using System.Security.Cryptography;
using System.Text;

namespace FENSATRA.SecurityCode
{
    /// <summary>
    /// 加密狗：此处没有加密狗设备，始终报告不存在
    /// </summary>
    public static class DogCore
    {
        public static bool Dog1Exists()
        {
            return false;
        }

        public static bool Dog2Exists()
        {
            return false;
        }
    }

    /// <summary>
    /// 安全控件加载：此处不加载任何东西
    /// </summary>
    public static class Injection
    {
        public static void Do()
        {
            Console.WriteLine("FENSATRA.SecurityCode stand-in: Injection.Do() loads nothing.");
        }
    }

    public static class SecurityUtils
    {
        /// <summary>
        /// UTF-8 文本的 SHA1，十六进制大写
        /// </summary>
        public static string SHA1(string text)
        {
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty))).Replace("-", "");
        }
    }

    namespace Data.Params
    {
        internal class NamespacePlaceholder
        {
        }
    }
}
