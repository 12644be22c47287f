/*
 * Records a sheet, row and column with a VarType, and returns them as a new CellPosition on every
 * read of Position, so edits to it do not flow back here.
 */
using NY.Cell.Models;

namespace FENSATRA.App.Models
{
    public class CellLinkVarInfo
    {
        public int Col { set; get; }

        public int Row { set; get; }

        public int Sheet { set; get; }

        public VarType Type { set; get; }

        public CellPosition Position
        {
            get
            {
                CellPosition position = new CellPosition();
                position.Col = this.Col;
                position.Row = this.Row;
                position.Sheet = this.Sheet;
                return position;
            }
        }

    }
}
