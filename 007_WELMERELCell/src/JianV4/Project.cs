/*
 * Describes one project in the V4 data. It holds a name and number, and the cell positions of its
 * total, minimum check amount, check amount, record and result. It also holds string-keyed
 * AmountSetting and RandomSetting dictionaries for totals, check amounts and random values.
 */
using System.Collections.Generic;
using NY.Cell.Models;

namespace WELMEREL.Cell.JianV4
{
    public class Project
    {
        public bool IsPrimary { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public CellPosition TotalPosition { get; set; }

        public CellPosition MinCheckAmountPosition { get; set; }

        public CellPosition CheckAmountPosition { get; set; }

        public CellPosition RecordPosition { get; set; }

        public CellPosition ResultPosition { get; set; }

        public Dictionary<string, AmountSetting> PartTotalSettings { get; set; }

        public Dictionary<string, AmountSetting> PartCheckAmountSettings { get; set; }

        public Dictionary<string, RandomSetting> PartRandomSettings { get; set; }
    }
}
