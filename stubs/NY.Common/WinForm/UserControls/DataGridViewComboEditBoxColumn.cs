// Stand-in for NY.Common.WinForm.UserControls.DataGridViewComboEditBoxColumn (in-house framework): written from its callers.
using System.ComponentModel;
using System.Windows.Forms;

namespace NY.Common.WinForm.UserControls
{
    /// <summary>
    /// 可编辑的下拉列：既可从 Items 选择，也可直接输入列表外的文字
    /// </summary>
    public class DataGridViewComboEditBoxColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboEditBoxColumn()
        {
            this.CellTemplate = new DataGridViewComboEditBoxCell();
        }
    }

    public class DataGridViewComboEditBoxCell : DataGridViewComboBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var comboBox = (ComboBox)DataGridView.EditingControl;
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            comboBox.Text = initialFormattedValue as string;
            comboBox.TextChanged -= ComboBox_TextChanged;
            comboBox.TextChanged += ComboBox_TextChanged;
        }

        private static void ComboBox_TextChanged(object sender, global::System.EventArgs e)
        {
            var comboBox = (DataGridViewComboBoxEditingControl)sender;
            comboBox.EditingControlValueChanged = true;
            comboBox.EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }

        // 列表外的值先加入 Items，避免格式化/解析时报 DataError
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null && value != global::System.DBNull.Value && !Items.Contains(value)) Items.Add(value);
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is string text && text.Length > 0 && !Items.Contains(text)) Items.Add(text);
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
