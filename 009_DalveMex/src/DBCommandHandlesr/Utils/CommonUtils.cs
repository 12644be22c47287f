/*
 * Checks and cleans node names: CheckName throws a BizException for a forbidden character or a
 * leading or trailing space, and NodeNameClear strips tabs and line breaks and trims.
 */
using NY.Common.Exceptions;
using System;

namespace DalveMex.DBCommandHandlesr.Utils
{
    /// <summary>
    /// 公共工具
    /// </summary>
    static class CommonUtils
    {
        /// <summary>
        /// 检查字符串
        /// </summary>
        /// <param name="name"></param>
        public static void CheckName(string name)
        {
            // Any one of these characters rejects the name, for example "a/b".
            string clear = ":*?\"<>|\\/";
            char[] checkChars = clear.ToCharArray();
            if (name.IndexOfAny(checkChars) != -1)
            {
                throw new BizException($"{name} 含有非法字符 {clear}");
            }

            // Only the space character is checked; a leading tab passes.
            if (name.StartsWith(" "))
            {
                throw new BizException($"{name} 内容非法，原因：开头含有空格");
            }

            if (name.EndsWith(" "))
            {
                throw new BizException($"{name} 内容非法，原因：未尾含有空格");
            }
        }

        /// <summary>
        /// 清除节点名称中的空白及不可见字符
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string NodeNameClear(this string text)
        {
            // Each null-conditional passes null through, so a null name returns null rather than
            // throwing.
            return text?.Replace("\t", string.Empty)?.Replace("\r", string.Empty)?.Replace("\n", string.Empty)?.Trim();
        }
    }
}
