/*
 * Stores a link model for each cell as a JSON string variable on the AxCell, named by
 * LinkUtils.GetCellLinkName for the position. Save overwrites that variable; Get returns null when
 * the variable is missing, is empty or fails to deserialize, because the exception is caught and
 * dropped.
 */
using AxCELL50Lib;
using NY.Cell.Models;
using NY.Common.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;
using WELMEREL.Cell.Link;

namespace WELMEREL.Cell.Ver1
{
    public class CellLinkModel
    {
        public static void Save(CellLinkModel model, AxCell cell, CellPosition position)
        {
            cell.DefineStringVar(LinkUtils.GetCellLinkName(position), JsonUtils.SerializeObject(model));
        }

        public static CellLinkModel Get(AxCell cell, CellPosition position)
        {
            string name = LinkUtils.GetCellLinkName(position);
            string text = "";
            if (cell.GetStringVar(name, ref text))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    try
                    {
                        return JsonUtils.DeserializeObject<CellLinkModel>(text);
                    }
                    catch
                    {
                    }
                }
            }
            return null;
        }

        public string SpecialSNote { get; set; }

        public string SNote { get; set; }

        public List<string> Formula { get; set; }

        public string No { get; set; }

        /// <summary>
        /// JianUtils reads this as four numbers separated by semicolons.
        /// </summary>
        public string RandomNum { get; set; }
    }
}
