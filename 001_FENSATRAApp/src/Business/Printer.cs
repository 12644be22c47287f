using AxCELL50Lib;
using NY.Cell.Models;
using NY.Common.Utils;
using System.Linq;

namespace FENSATRA.App.Business
{
    class Printer
    {
        public string PrinterName { get; set; }

        public AxCell Cell { get; set; }

        /// <summary>
        /// 单色打印
        /// </summary>
        public bool SigleColor { get; set; }

        private void ClearCellAcceptance(AxCell cell)
        {
            int count = cell.GetVarCount();
            for (int i = 0; i < count; i++)
            {
                string varname = "";
                int varType = 0;

                bool found = cell.EnumVar(i, ref varname, ref varType);
                if (found && varType == (int)VarType.AreaVar && (varname.IndexOf("验收情况记录") != -1 || varname == "检查部位及验收情况[]"))
                {
                    int startCol = 0;
                    int startRow = 0;
                    int endCol = 0;
                    int endRow = 0;
                    int sheet = 0;


                    cell.GetAreaVar(varname, ref startCol, ref startRow, ref endCol, ref endRow, ref sheet);
                    if (startCol != 0 && startRow != 0 && endCol != 0 && endRow != 0)
                    {
                        var totalSheet = cell.GetTotalSheets();
                        for (int j = 0; j < totalSheet; j++)
                        {
                            for (int r = startRow; r <= endRow; r++)
                            {
                                for (int c = startCol; c <= endCol; c++)
                                {
                                    cell.SetCellString(c, r, j, "");
                                    cell.SetCellImage(c, r, j, -1, 2, 2, 2);
                                }
                            }
                        }

                    }

                }
            }
        }

        private void PrintCellSheet(AxCell cell, int sheet, int number, bool sigleColor)
        {
            cell.SetCurSheet(sheet);
            var printpars = cell.GetPrintPara();

            var db = printpars >= 8 ? true : false;
            if (printpars >= 8) printpars = printpars - 8;

            var r = printpars >= 4 ? true : false;
            if (printpars >= 4) printpars = printpars - 4;

            var h = printpars >= 2 ? true : false;
            if (printpars >= 2) printpars = printpars - 2;

            var f = printpars > 0 ? true : false;

            cell.PrintPara(f ? 1 : 0, sigleColor ? 1 : 0, r ? 1 : 0, db ? 1 : 0);
            cell.PrintSetPrintCopies((short)number);
            cell.SetPrinter(this.PrinterName);
            cell.PrintSheet(0, sheet);
        }

        public void Print(bool includeBYD, bool includeAcceptance, int number)
        {
            if (!includeAcceptance)
            {
                ClearCellAcceptance(this.Cell);
            }

            var sheet = Cell.GetTotalSheets();

            for (int i = 0; i < sheet; i++)
            {
                if (includeBYD == false && Cell.GetSheetLabel(i).IndexOf("报验单") >= 0)
                    continue;

                PrintCellSheet(this.Cell, i, number, SigleColor);
            }
        }

        public void Print(int[] sheets, int number)
        {
            var ints = sheets.Mapping(m => m);
            if (!ints.HasLength()) return;

            var total = Cell.GetTotalSheets();
            for (int i = 0; i < total; i++)
            {
                if (ints.Contains(i))
                {
                    PrintCellSheet(this.Cell, i, number, SigleColor);
                }
            }

        }


        public void Print(int number)
        {
            var sheet = Cell.GetTotalSheets();

            for (int i = 0; i < sheet; i++)
            {
                PrintCellSheet(this.Cell, i, number, SigleColor);
            }
        }
    }
}
