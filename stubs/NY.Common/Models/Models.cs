// Stand-in for NY.Common.Models (in-house framework): written from its callers.
using System.Collections.Generic;
using System.Linq;
using NY.Common.Delegates;

namespace NY.Common.Models
{
    public class XTuple<T1, T2>
    {
        public XTuple()
        {
        }

        public XTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }
    }

    public class Tuple<T1, T2>
    {
        public Tuple()
        {
        }

        public Tuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }
    }

    public class Tuple<T1, T2, T3>
    {
        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }

        public T3 Item3 { get; set; }
    }

    /// <summary>
    /// 服务器下发给客户端执行的命令
    /// </summary>
    public class CommandInfo
    {
        public string CommandCode { get; set; }

        public string CommandParameter { get; set; }
    }

    /// <summary>
    /// 下拉框项：Tag 为值，ToString() 为显示文字
    /// </summary>
    public class ComboBoxItem<T>
    {
        private readonly string _text;

        public ComboBoxItem(T tag, string text)
        {
            Tag = tag;
            _text = text;
        }

        public T Tag { get; }

        public override string ToString()
        {
            return _text;
        }

        public static IList<ComboBoxItem<T>> CreateList(IEnumerable<T> items, XFunc<string, T> textSelector)
        {
            return items.Select(m => new ComboBoxItem<T>(m, textSelector(m))).ToList();
        }
    }
}
