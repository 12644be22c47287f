/*
 * Holds a set of string fields and a list of formula strings; the constructor sets every string to
 * empty and creates an empty list, so no property starts null.
 */
using System.Collections.Generic;

namespace FENSATRA.App.Models
{
    public class CellLinkModel
    {
        public CellLinkModel()
        {
            this.Name = "";
            this.SpecialSNote = "";
            this.Formula = new List<string>();
            this.SNote = "";
            this.NoteName = "";
            this.No = "";
            this.RandomNum = "";
        }

        public string Name { set; get; }
        public string SpecialSNote { set; get; }
        public List<string> Formula { set; get; }
        public string SNote { set; get; }
        public string NoteName { set; get; }
        public string No { set; get; }
        public string RandomNum { set; get; }
    }
}
