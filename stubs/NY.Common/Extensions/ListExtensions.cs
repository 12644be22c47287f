// Stand-in for NY.Common.Extensions.ListExtensions (in-house framework): written from its callers.
using System.Collections;
using System.Collections.Generic;

namespace NY.Common.Extensions
{
    /// <summary>
    /// 取 IList&lt;T&gt; 而不是 IEnumerable&lt;T&gt;，与 System.Linq 同时引用时不冲突
    /// </summary>
    public static class ListExtensions
    {
        public static T FirstOrDefault<T>(this IList<T> list)
        {
            return list != null && list.Count > 0 ? list[0] : default(T);
        }

        public static T LastOrDefault<T>(this IList<T> list)
        {
            return list != null && list.Count > 0 ? list[list.Count - 1] : default(T);
        }

        public static T FirstOrDefault<T>(this IEnumerable source)
        {
            foreach (var item in source)
                return (T)item;
            return default(T);
        }
    
        public static T LastOrDefault<T>(this IEnumerable source)
        {
            var result = default(T);
            foreach (var item in source)
                result = (T)item;
            return result;
        }
    }
}
