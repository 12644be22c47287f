/*
 * Keeps this model as JSON in the workbook string variable "global_jian_data_v4", read and written
 * with Newtonsoft.Json. Get returns null when that variable is not defined. Save replaces its
 * content and writes an empty string for a null model, and Remove deletes it by its index. IsV4 is
 * true only when the content is non-empty. The V3 and V4 models use separate variables, so both
 * can exist in one workbook.
 */
using System.Collections.Generic;
using AxCELL50Lib;
using Newtonsoft.Json;
using NY.Cell;
using NY.Cell.Models;

namespace WELMEREL.Cell.JianV4
{
    public class JianV4Model
    {
        public static JianV4Model GetJianV4Model(AxCell cell)
        {
            string json = null;
            if (cell.GetStringVar("global_jian_data_v4", ref json))
            {
                return JsonConvert.DeserializeObject<JianV4Model>(json ?? string.Empty);
            }
            return null;
        }

        public static void SaveJianV4Model(AxCell cell, JianV4Model model)
        {
            string json = string.Empty;
            if (model != null)
            {
                json = JsonConvert.SerializeObject(model);
            }
            cell.DefineStringVar("global_jian_data_v4", json);
        }

        public static void RemoveJianV4Model(AxCell cell)
        {
            cell.DeleteVar(cell.GetIndex("global_jian_data_v4"));
        }

        public static bool IsV4(AxCell cell)
        {
            return !string.IsNullOrEmpty(CellUtils.GetStringVarContent(cell, "global_jian_data_v4"));
        }

        public CellPosition CapacityPosition { get; set; }

        public Dictionary<string, string> PartAndUnits { get; set; }

        public List<Project> Projects { get; set; }
    }
}
