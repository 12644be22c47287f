/*
 * Stores two auto-fill settings as JSON in the cell document's string variable global_baoyan_data
 * and writes text into linked cells from them. GetBaoYanSetting reads and deserializes the
 * variable. Each Save method reads the variable, changes one pair of fields and writes the whole
 * model back, so the other pair is kept. RefreshCell reads the settings once, then fills each
 * linked cell whose note picks a rule that is enabled.
 */
using AxCELL50Lib;
using WELMEREL.Cell.Link;
using Newtonsoft.Json;

namespace WELMEREL.Cell.BaoYan
{
    public class BaoYanModel
    {
        public bool TableNameAutoFill { get; set; }
        public string TableNameAutoFillSubffix { get; set; }

        public bool WorkNameAutoFill { get; set; }
        public string WorkNameAutoFillSubffix { get; set; }

        /// <summary>
        /// Returns null when the variable is not defined and when it holds an empty string, which
        /// SaveBaoYanSetting writes for a null model, so callers must handle null.
        /// </summary>
        public static BaoYanModel GetBaoYanSetting(AxCell cell)
        {
            string data = null;
            if (cell.GetStringVar("global_baoyan_data", ref data))
            {
                if (string.IsNullOrEmpty(data))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<BaoYanModel>(data);
            }
            return null;
        }

        /// <summary>
        /// A null model is saved as an empty string, so a later GetBaoYanSetting returns null.
        /// </summary>
        static void SaveBaoYanSetting(AxCell cell, BaoYanModel model)
        {
            string data = string.Empty;
            if (model != null)
            {
                data = JsonConvert.SerializeObject(model);
            }
            cell.DefineStringVar("global_baoyan_data", data);
        }

        public static void SaveTableNameSetting(AxCell cell, bool autoFill, string autoFillSubffix)
        {
            // Building on the stored model instead of a new one keeps the work-name fields that
            // SaveWorkNameSetting wrote.
            var baoYanModel = GetBaoYanSetting(cell) ?? new BaoYanModel();
            baoYanModel.TableNameAutoFill = autoFill;
            baoYanModel.TableNameAutoFillSubffix = autoFillSubffix;
            SaveBaoYanSetting(cell, baoYanModel);
        }
        public static void SaveWorkNameSetting(AxCell cell, bool autoFill, string autoFillSubffix)
        {
            var baoYanModel = GetBaoYanSetting(cell) ?? new BaoYanModel();
            baoYanModel.WorkNameAutoFill = autoFill;
            baoYanModel.WorkNameAutoFillSubffix = autoFillSubffix;
            SaveBaoYanSetting(cell, baoYanModel);
        }

        /// <summary>
        /// Note e901 writes tableName plus TableNameAutoFillSubffix, and note e902 writes partName,
        /// tableName and WorkNameAutoFillSubffix, each only when its flag is true. For example,
        /// partName null, tableName "T1" and suffix "-A" give "T1-A". A null setting, other notes
        /// and unlinked cells leave cells unchanged.
        /// </summary>
        public static void RefreshCell(AxCell cell, string tableName, string partName)
        {
            var setting = GetBaoYanSetting(cell);
            var varInfos = LinkUtils.GetCellLinkVarInfos(cell);
            foreach (var varInfo in varInfos)
            {
                var linkModel = LinkUtils.GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (linkModel == null || string.IsNullOrEmpty(linkModel.Note))
                {
                    continue;
                }

                var canFill = false;

                var content = string.Empty;
                switch (linkModel.Note)
                {
                    case "e901":
                        if (setting?.TableNameAutoFill ?? false)
                        {
                            content = $"{tableName}{setting.TableNameAutoFillSubffix}";
                            canFill = true;
                        }
                        break;
                    case "e902":
                        if (setting?.WorkNameAutoFill ?? false)
                        {
                            content = $"{partName}{tableName}{setting.WorkNameAutoFillSubffix}";
                            canFill = true;
                        }
                        break;
                }

                if (canFill)
                {
                    cell.SetCellString(varInfo.Col, varInfo.Row, varInfo.Sheet, content ?? string.Empty);
                }
            }
        }
        public static void RefreshCell(AxCell cell, string tableName)
        {
            RefreshCell(cell, tableName, null);
        }
    }
}
