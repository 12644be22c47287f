// Stand-in for the spreadsheet ActiveX control AxCELL50Lib.AxCell: its event-argument classes and delegates.
namespace AxCELL50Lib
{
    public delegate void _DCell2000Events_AllowEditCellEventHandler(object sender, _DCell2000Events_AllowEditCellEvent e);
    public delegate void _DCell2000Events_AllowDelCellEventHandler(object sender, _DCell2000Events_AllowDelCellEvent e);
    public delegate void _DCell2000Events_MouseDClickEventHandler(object sender, _DCell2000Events_MouseDClickEvent e);
    public delegate void _DCell2000Events_MouseLClickEventHandler(object sender, _DCell2000Events_MouseLClickEvent e);
    public delegate void _DCell2000Events_SheetChangedEventHandler(object sender, _DCell2000Events_SheetChangedEvent e);
    public delegate void _DCell2000Events_SelChangedEventHandler(object sender, _DCell2000Events_SelChangedEvent e);
    public delegate void _DCell2000Events_CheckCellChangedEventHandler(object sender, _DCell2000Events_CheckCellChangedEvent e);
    public delegate void _DCell2000Events_EditFinishEventHandler(object sender, _DCell2000Events_EditFinishEvent e);
    public delegate void _DCell2000Events_AllowMoveEventHandler(object sender, _DCell2000Events_AllowMoveEvent e);

    /// <summary>编辑单元格前：approve 置 0 拒绝编辑</summary>
    public class _DCell2000Events_AllowEditCellEvent
    {
        public int col;
        public int row;
        public int approve;
        public _DCell2000Events_AllowEditCellEvent(int col, int row, int approve) { this.col = col; this.row = row; this.approve = approve; }
    }

    /// <summary>删除单元格内容前：approve 置 0 拒绝删除</summary>
    public class _DCell2000Events_AllowDelCellEvent
    {
        public int col;
        public int row;
        public int approve;
        public _DCell2000Events_AllowDelCellEvent(int col, int row, int approve) { this.col = col; this.row = row; this.approve = approve; }
    }

    public class _DCell2000Events_MouseDClickEvent
    {
        public int col;
        public int row;
        public _DCell2000Events_MouseDClickEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_MouseLClickEvent
    {
        public int col;
        public int row;
        public _DCell2000Events_MouseLClickEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_SheetChangedEvent
    {
        public int oldsheet;
        public int newsheet;
        public _DCell2000Events_SheetChangedEvent(int oldsheet, int newsheet) { this.oldsheet = oldsheet; this.newsheet = newsheet; }
    }

    public class _DCell2000Events_SelChangedEvent
    {
        public int col1;
        public int row1;
        public int col2;
        public int row2;
        public _DCell2000Events_SelChangedEvent(int col1, int row1, int col2, int row2) { this.col1 = col1; this.row1 = row1; this.col2 = col2; this.row2 = row2; }
    }

    /// <summary>检查框勾选状态改变后</summary>
    public class _DCell2000Events_CheckCellChangedEvent
    {
        public int col;
        public int row;
        public _DCell2000Events_CheckCellChangedEvent(int col, int row) { this.col = col; this.row = row; }
    }

    /// <summary>编辑完成、提交前：处理者可改写 text，控件提交改写后的 text</summary>
    public class _DCell2000Events_EditFinishEvent
    {
        public string text;
        public _DCell2000Events_EditFinishEvent(string text) { this.text = text; }
    }

    /// <summary>当前单元格移动：从 (oldcol, oldrow) 到 (newcol, newrow)</summary>
    public class _DCell2000Events_AllowMoveEvent
    {
        public int oldcol;
        public int oldrow;
        public int newcol;
        public int newrow;
        public _DCell2000Events_AllowMoveEvent(int oldcol, int oldrow, int newcol, int newrow) { this.oldcol = oldcol; this.oldrow = oldrow; this.newcol = newcol; this.newrow = newrow; }
    }
}
