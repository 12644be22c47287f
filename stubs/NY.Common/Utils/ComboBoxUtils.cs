// Stand-in for NY.Common.Utils.ComboBoxUtils (in-house framework): written from its callers.
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace NY.Common.Utils
{
    public static class ComboBoxUtils
    {
        /// <summary>
        /// 清空后装入列表，选中第一个满足条件的项（条件为 null 时不选）
        /// </summary>
        public static void BindList<T>(ComboBox comboBox, IList<T> list, XFunc<bool, T> selected)
        {
            comboBox.Items.Clear();
            foreach (var item in list)
                comboBox.Items.Add(item);
            if (selected != null)
                SetSelect(comboBox, selected);
        }

        public static T GetSelectedValue<T>(ComboBox comboBox)
        {
            return comboBox.SelectedItem is T item ? item : default(T);
        }

        public static void SetSelect<T>(ComboBox comboBox, XFunc<bool, T> predicate)
        {
            foreach (var item in comboBox.Items)
            {
                if (item is T t && predicate(t))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }
    }
}
