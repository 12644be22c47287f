/*
 * Stores a JSON copy of this model in the workbook string variable "global_jian_data_v3" and reads
 * it back with Newtonsoft.Json. Get returns null when the variable is not defined. Save overwrites
 * it, writing an empty string for a null model, and Remove deletes it by index. IsV3 reports
 * whether the variable has non-empty content, so saving null makes IsV3 false while the variable
 * still exists.
 */
using System.Collections.Generic;
using AxCELL50Lib;
using Newtonsoft.Json;
using NY.Cell;
using NY.Cell.Models;

namespace WELMEREL.Cell.JianV3
{
    public class JianV3Model
    {
        public static JianV3Model GetJianV3Model(AxCell cell)
        {
            string json = null;
            if (cell.GetStringVar("global_jian_data_v3", ref json))
            {
                return JsonConvert.DeserializeObject<JianV3Model>(json ?? string.Empty);
            }
            return null;
        }

        public static void SaveJianV3Model(AxCell cell, JianV3Model model)
        {
            string json = string.Empty;
            if (model != null)
            {
                json = JsonConvert.SerializeObject(model);
            }
            cell.DefineStringVar("global_jian_data_v3", json);
        }

        public static void RemoveJianV3Model(AxCell cell)
        {
            cell.DeleteVar(cell.GetIndex("global_jian_data_v3"));
        }

        public static bool IsV3(AxCell cell)
        {
            return !string.IsNullOrEmpty(CellUtils.GetStringVarContent(cell, "global_jian_data_v3"));
        }

        public CellPosition CapacityPosition { get; set; }

        public List<CapacityType> CapacityTypes { get; set; }

        public string CommonTargetUnit { get; set; }

        public List<Project> Projects { get; set; }
    }
}
