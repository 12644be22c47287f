// Stand-in for the general extension methods of NY.Common.Extensions (in-house framework): written from its callers.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace NY.Common.Extensions
{
    /// <summary>
    /// 排序都是稳定排序，返回新列表
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// 没有该键时返回默认值
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        /// <summary>
        /// 加到树的根节点下，返回节点本身
        /// </summary>
        public static TreeNode AddTo(this TreeNode node, TreeView treeView)
        {
            treeView.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// 加到父节点下，返回节点本身
        /// </summary>
        public static TreeNode AddTo(this TreeNode node, TreeNode parent)
        {
            parent.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// 同 CollectionUtils.Mapping；取 List&lt;T&gt;，两个命名空间都引用时这个更具体，不冲突
        /// </summary>
        public static List<TResult> Mapping<T, TResult>(this List<T> list, XFunc<TResult, T> mapping)
        {
            return Utils.CollectionUtils.Mapping(list, mapping);
        }

        public static List<TResult> Mapping<TKey, TValue, TResult>(this IDictionary<TKey, TValue> dictionary, XFunc<TResult, KeyValuePair<TKey, TValue>> mapping)
        {
            return Utils.CollectionUtils.Mapping(dictionary, mapping);
        }

        /// <summary>
        /// 单个对象的映射
        /// </summary>
        public static TResult ModelMapping<T, TResult>(this T model, XFunc<TResult, T> mapping)
        {
            return mapping(model);
        }

        public static List<T> OrderBy<T, TKey>(this IEnumerable<T> source, XFunc<TKey, T> key, bool asc)
        {
            return asc ? Enumerable.OrderBy(source, m => key(m)).ToList() : Enumerable.OrderByDescending(source, m => key(m)).ToList();
        }

        public static List<T> OrderBy<T, TKey1, TKey2>(this IEnumerable<T> source, XFunc<TKey1, T> key1, bool asc1, XFunc<TKey2, T> key2, bool asc2)
        {
            var ordered = asc1 ? Enumerable.OrderBy(source, m => key1(m)) : Enumerable.OrderByDescending(source, m => key1(m));
            return (asc2 ? ordered.ThenBy(m => key2(m)) : ordered.ThenByDescending(m => key2(m))).ToList();
        }

        public static List<T> OrderByAsc<T, TKey>(this IEnumerable<T> source, XFunc<TKey, T> key)
        {
            return OrderBy(source, key, true);
        }

        public static List<T> OrderByDesc<T, TKey>(this IEnumerable<T> source, XFunc<TKey, T> key)
        {
            return OrderBy(source, key, false);
        }

        public static List<T> XFindAll<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            return source.Where(m => predicate(m)).ToList();
        }

        public static T XFind<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            return source.FirstOrDefault(m => predicate(m));
        }

        public static bool XAny<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }

        public static bool XAny<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            return source != null && source.Any(m => predicate(m));
        }

        /// <summary>
        /// 键重复时后者覆盖前者
        /// </summary>
        public static Dictionary<TKey, TValue> MappingDictionary<T, TKey, TValue>(this IEnumerable<T> source, XFunc<TKey, T> key, XFunc<TValue, T> value)
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (var item in source)
                result[key(item)] = value(item);
            return result;
        }

        public static string IfEmptyBecome(this string text, string become)
        {
            return string.IsNullOrEmpty(text) ? become : text;
        }
    }
}
