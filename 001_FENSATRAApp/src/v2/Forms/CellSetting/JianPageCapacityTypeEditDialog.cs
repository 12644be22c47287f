using System.Collections.Generic;
using System.Linq;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// 相关技术参数性能：从容量类型中勾选，已选的预先勾上。
    /// </summary>
    public partial class JianPageCapacityTypeEditDialog : DialogBase
    {
        public JianPageCapacityTypeEditDialog(List<string> capacityTypes, List<string> selectedCapacityTypes)
        {
            InitializeComponent();
            foreach (string name in capacityTypes)
            {
                // A null selection list leaves every item unchecked. Selected names missing from
                // capacityTypes are dropped.
                CapacityTypeListBox.Items.Add(name, selectedCapacityTypes?.Contains(name) == true);
            }
        }

        /// <summary>
        /// Order follows the list box, not the order of the pre-selection.
        /// </summary>
        public List<string> SelectedCapacityTypes => CapacityTypeListBox.CheckedItems.Cast<string>().ToList();
    }
}
