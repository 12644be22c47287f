// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Forms.EditForm, the v1 editor): written from its callers.
using System;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell.Model;

namespace NY.Cell.Forms
{
    /// <summary>
    /// 表格编辑窗体（v1）：在 v2 编辑窗体上加打开/关闭状态、设计状态、修改状态、导入和打印
    /// </summary>
    public class EditForm : EditFormV2
    {
        private bool _designState;
        private bool _changeStateWhenNotDesignState;

        public event Action<EditForm, AxCell> OnCellClosed;
        public event Action<EditForm, AxCell> OnCellContentChanged;

        public EditForm()
        {
            Cell.AllowEditCell += (sender, e) =>
            {
                if (!IsCellAllowEdit)
                {
                    e.approve = 0;
                }
            };
            Cell.AllowDelCell += (sender, e) =>
            {
                if (!IsCellAllowEdit)
                {
                    e.approve = 0;
                }
            };
            OnCellCheckCellChanged += (form, cell, e) => CellContentChanged();
        }

        public bool IsCellOpen { get; private set; }

        public bool IsCellChanged { get; private set; }

        /// <summary>
        /// 设计状态下总可编辑；非设计状态下由 SetChangeStateWhenNotDesignState 决定
        /// </summary>
        public bool IsCellAllowEdit
        {
            get { return IsCellOpen && (_designState || _changeStateWhenNotDesignState); }
        }

        public void OpenCell(byte[] content, bool designState)
        {
            SetDesignState(designState);
            OpenCell(content);
            IsCellOpen = true;
            IsCellChanged = false;
        }

        public void CloseCell()
        {
            CellUtils.SetContent(Cell, null);
            IsCellOpen = false;
            IsCellChanged = false;
            OnCellClosed?.Invoke(this, Cell);
        }

        public byte[] GetCellContent()
        {
            Cell.SaveEdit();
            return CellUtils.GetContent(Cell);
        }

        public void SetDesignState(bool designState)
        {
            _designState = designState;
            SetTool2Visible(designState);
            AllowEditSheet = designState;
        }

        public void SetChangeStateWhenNotDesignState(bool allowChange)
        {
            _changeStateWhenNotDesignState = allowChange;
        }

        /// <summary>
        /// 当前单元格为“忽略”时把选中单元格都设为“可用”，否则都设为“忽略”
        /// </summary>
        public void SetLockOrUnlock()
        {
            SaveUndo();
            var type = CellUtils.GetCurrentCellInputType(Cell) == InputType.忽略 ? InputType.可用 : InputType.忽略;
            CellUtils.SelectedCellsSetInputType(Cell, type);
            Cell.ReDraw();
        }

        /// <summary>
        /// 导入 Excel(.xls)，替换原有内容和变量
        /// </summary>
        public void ImportExcel(string xlsPath)
        {
            SaveUndo();
            CellUtils.DeleteAllVar(Cell);
            Cell.ImportExcelFile(xlsPath);
        }

        /// <summary>
        /// 插入图片文件；floatImage 为浮动图片
        /// </summary>
        public void AddImageFromFile(bool floatImage)
        {
            if (!floatImage)
            {
                AddImageFromFile();
                return;
            }
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件(*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveUndo();
                    Cell.SetCellFloatImage(Cell.GetCurrentCol(), Cell.GetCurrentRow(), Cell.GetCurSheet(), Guid.NewGuid().ToString(), Cell.AddImage(dialog.FileName));
                }
            }
        }

        /// <summary>
        /// 不弹对话框，逐页打印全部工作表；color 为 false 时单色
        /// </summary>
        public void Print(bool color)
        {
            var para = Cell.GetPrintPara();
            Cell.PrintPara(para & 1, color ? 0 : 1, para & 4, para & 8);
            for (var sheet = 0; sheet < Cell.GetTotalSheets(); sheet++)
            {
                Cell.PrintSheet(0, sheet);
            }
        }

        public void PrintView(bool color, bool allSheets)
        {
            CellUtils.PrintView(Cell, color, allSheets, this);
        }

        public void PrintPageSetup()
        {
            Cell.PrintPageSetup();
        }

        /// <summary>
        /// 每次修改前都会记下撤销内容，同时记为已修改
        /// </summary>
        protected override void SaveUndo()
        {
            base.SaveUndo();
            CellContentChanged();
        }

        private void CellContentChanged()
        {
            IsCellChanged = true;
            OnCellContentChanged?.Invoke(this, Cell);
        }
    }
}
