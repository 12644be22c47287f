using System.Drawing;
using System.IO;
using System.Text;

namespace FENSATRA.App.Properties
{
    /// <summary>
    /// 程序资源：数据库文件取自嵌入资源（Resources 目录）；图标、特殊字符表和特殊字符安装包暂为空白占位
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// fileName must match the manifest resource name exactly. For an unknown name,
        /// GetManifestResourceStream returns null and CopyTo throws NullReferenceException.
        /// </summary>
        private static byte[] GetBytes(string fileName)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(fileName))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                // Every call reads the stream again and returns a new array, so callers may modify
                // their copy.
                return memory.ToArray();
            }
        }

        private static Bitmap Blank()
        {
            // Creates a new, fully transparent 16×16 bitmap on each call. The caller owns it and
            // should dispose it.
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Read from the embedded resource on every access. Cache the array if it is needed
        /// repeatedly.
        /// </summary>
        internal static byte[] db_blank_Project { get { return GetBytes("db_blank_Project.nydb"); } }

        internal static byte[] db_blank_Tag { get { return GetBytes("db_blank_Tag.nydb"); } }

        internal static byte[] db_default_Tag { get { return GetBytes("db_default_Tag.nydb"); } }

        internal static byte[] db_blank_Fbfx { get { return GetBytes("db_blank_Fbfx.nydb"); } }

        internal static byte[] db_default_Fbfx { get { return GetBytes("db_default_Fbfx.nydb"); } }

        internal static byte[] db_blank_UserTable { get { return GetBytes("db_blank_UserTable.nydb"); } }

        internal static byte[] db_blank_MbUserLi { get { return GetBytes("db_blank_MbUserLi.nydb"); } }

        internal static byte[] db_blank_UserSetting { get { return GetBytes("db_blank_UserSetting.nydb"); } }

        /// <summary>
        /// 空库（0 字节，SQLite 打开即为空库）
        /// </summary>
        internal static byte[] db_emptyDb { get { return GetBytes("db_emptyDb.nydb"); } }

        /// <summary>
        /// 默认模板记录：空列表
        /// </summary>
        internal static byte[] data_default_mbinfo { get { return Encoding.UTF8.GetBytes("{\"Data\":[]}"); } }

        /// <summary>
        /// 特殊字符安装包（占位：空文件）
        /// </summary>
        internal static byte[] CharInstallPackage2FileName { get { return new byte[0]; } }

        /// <summary>
        /// Zero-length array, like CharInstallPackage2FileName.
        /// </summary>
        internal static byte[] CharInstallPackage2File1Name { get { return new byte[0]; } }

        internal static byte[] CharInstallPackage2File2Name { get { return new byte[0]; } }

        /// <summary>
        /// 特殊字符表（占位：空，插入特殊字符对话框即用其自带的一页特殊符号）
        /// </summary>
        internal static string SpecialChars { get { return string.Empty; } }

        #region 图标（占位：空白图）

        /// <summary>
        /// Each access creates a separate Bitmap, so two reads never return the same object.
        /// </summary>
        internal static Bitmap logo { get { return Blank(); } }
        internal static Bitmap skyshare { get { return Blank(); } }
        internal static Bitmap export { get { return Blank(); } }
        internal static Bitmap import { get { return Blank(); } }
        internal static Bitmap crossroads { get { return Blank(); } }
        internal static Bitmap document_new { get { return Blank(); } }
        internal static Bitmap open_file { get { return Blank(); } }
        internal static Bitmap question { get { return Blank(); } }
        internal static Bitmap magic { get { return Blank(); } }
        internal static Bitmap Switch_User { get { return Blank(); } }
        internal static Bitmap expand_alt_blue { get { return Blank(); } }
        internal static Bitmap collapse_alt_blue { get { return Blank(); } }
        internal static Bitmap arrow_up_blue { get { return Blank(); } }
        internal static Bitmap arrow_down_blue { get { return Blank(); } }
        internal static Bitmap arrow_left_blue { get { return Blank(); } }
        internal static Bitmap arrow_right_blue { get { return Blank(); } }
        internal static Bitmap hyperlink { get { return Blank(); } }
        internal static Bitmap file_search { get { return Blank(); } }
        internal static Bitmap button_synchronize_blue { get { return Blank(); } }

        #endregion
    }
}
