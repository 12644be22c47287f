// Stand-in for NY.Common.Utils.CollectionUtils (in-house framework): written from its callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace NY.Common.Utils
{
    /// <summary>
    /// 集合工具；与 LINQ 同名且有扩展调用的（Take、Skip）取 IList&lt;T&gt;，只被静态调用的不写 this
    /// </summary>
    public static class CollectionUtils
    {
        /// <summary>
        /// 不为 null 且至少有一项
        /// </summary>
        public static bool HasLength<T>(this IEnumerable<T> source)
        {
            return source != null && Enumerable.Any(source);
        }

        public static List<TResult> Mapping<T, TResult>(this IEnumerable<T> source, XFunc<TResult, T> mapping)
        {
            return source == null ? null : Enumerable.ToList(Enumerable.Select(source, m => mapping(m)));
        }

        public static List<TResult> Mapping<TResult>(this IEnumerable source, XFunc<TResult, object> mapping)
        {
            return source == null ? null : Mapping<object, TResult>(Enumerable.Cast<object>(source), mapping);
        }

        public static List<TResult> Mapping2<T, TResult>(this IEnumerable<T> source, XFunc<TResult, T> mapping)
        {
            return Mapping(source, mapping);
        }

        public static DataGridViewCell GetFirstOrDefault(this DataGridViewSelectedCellCollection cells)
        {
            return cells.Count > 0 ? cells[0] : null;
        }

        public static T GetFirstOrDefault<T>(this IEnumerable source)
        {
            return Enumerable.FirstOrDefault(Enumerable.Cast<T>(source));
        }

        public static T GetFirstOrDefault<T>(this IEnumerable<T> source)
        {
            return source == null ? default(T) : Enumerable.FirstOrDefault(source);
        }

        public static T GetFirstOrDefault<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            return source == null ? default(T) : Enumerable.FirstOrDefault(source, m => predicate(m));
        }

        /// <summary>
        /// 所有子孙（先序），不含自身
        /// </summary>
        public static List<T> GetChilds<T>(this T node, XFunc<IEnumerable<T>, T> getChilds)
        {
            var result = new List<T>();
            foreach (var child in getChilds(node) ?? Enumerable.Empty<T>())
            {
                result.Add(child);
                result.AddRange(GetChilds(child, getChilds));
            }
            return result;
        }

        /// <summary>
        /// 由近到远的所有上级，不含自身
        /// </summary>
        public static List<T> GetParents<T>(this T node, XFunc<T, T> getParent)
        {
            var result = new List<T>();
            for (var parent = getParent(node); parent != null; parent = getParent(parent))
                result.Add(parent);
            return result;
        }

        public static TValue GetDictionaryValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary != null && key != null && dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        public static bool Any<T>(this IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            return source != null && Enumerable.Any(source, m => predicate(m));
        }

        public static bool AnyObject(this IEnumerable source, XFunc<bool, object> predicate)
        {
            return source != null && Enumerable.Any(Enumerable.Cast<object>(source), m => predicate(m));
        }

        public static object FindObject(this IEnumerable source, XFunc<bool, object> predicate)
        {
            return Enumerable.FirstOrDefault(Enumerable.Cast<object>(source), m => predicate(m));
        }

        public static T FindObject<T>(this IEnumerable source, XFunc<bool, T> predicate)
        {
            return Enumerable.FirstOrDefault(Enumerable.Cast<T>(source), m => predicate(m));
        }

        public static List<object> FindObjects(IEnumerable source, XFunc<bool, object> predicate)
        {
            return Enumerable.ToList(Enumerable.Where(Enumerable.Cast<object>(source), m => predicate(m)));
        }

        public static List<T> FindAll<T>(IEnumerable<T> source, XFunc<bool, T> predicate)
        {
            return Enumerable.ToList(Enumerable.Where(source, m => predicate(m)));
        }

        public static List<T> Copy<T>(this IEnumerable<T> source)
        {
            return new List<T>(source);
        }

        public static List<T> ToList<T>(IEnumerable<T> source)
        {
            return new List<T>(source);
        }

        public static List<T> Take<T>(this IList<T> source, int count)
        {
            return Enumerable.ToList(Enumerable.Take(source, count));
        }

        public static List<T> Skip<T>(this IList<T> source, int count)
        {
            return Enumerable.ToList(Enumerable.Skip(source, count));
        }

        /// <summary>
        /// 去掉重复项，保留首次出现的顺序
        /// </summary>
        public static List<T> ExcludeRepeat<T>(this IEnumerable<T> source)
        {
            return Enumerable.ToList(Enumerable.Distinct(source));
        }

        /// <summary>
        /// 打乱顺序，返回新列表
        /// </summary>
        public static List<T> Intermingle<T>(this IEnumerable<T> source)
        {
            var random = RandomUtils.CreateRandom();
            var result = new List<T>(source);
            for (var i = result.Count - 1; i > 0; i--)
            {
                var j = random.Next(i + 1);
                var tmp = result[i];
                result[i] = result[j];
                result[j] = tmp;
            }
            return result;
        }

        /// <summary>
        /// 按键分组，键按首次出现的顺序
        /// </summary>
        public static Dictionary<TKey, List<T>> Grouping<T, TKey>(IEnumerable<T> source, XFunc<TKey, T> keySelector)
        {
            var result = new Dictionary<TKey, List<T>>();
            foreach (var item in source)
            {
                var key = keySelector(item);
                if (!result.TryGetValue(key, out var list))
                    result[key] = list = new List<T>();
                list.Add(item);
            }
            return result;
        }

        /// <summary>
        /// 不重复的键，按首次出现的顺序
        /// </summary>
        public static List<TKey> GroupBy<T, TKey>(this IEnumerable<T> source, XFunc<TKey, T> keySelector)
        {
            return Enumerable.ToList(Enumerable.Distinct(Enumerable.Select(source, m => keySelector(m))));
        }

        /// <summary>
        /// 空或 null 为 0
        /// </summary>
        public static int Max<T>(IEnumerable<T> source, XFunc<int, T> selector)
        {
            return HasLength(source) ? Enumerable.Max(source, m => selector(m)) : 0;
        }

        /// <summary>
        /// 空或 null 为 0
        /// </summary>
        public static double Min<T>(IEnumerable<T> source, XFunc<double, T> selector)
        {
            return HasLength(source) ? Enumerable.Min(source, m => selector(m)) : 0d;
        }

        /// <summary>
        /// 空或 null 为 null
        /// </summary>
        public static double? Average<T>(IEnumerable<T> source, XFunc<double, T> selector)
        {
            return HasLength(source) ? Enumerable.Average(source, m => selector(m)) : (double?)null;
        }
    }
}
