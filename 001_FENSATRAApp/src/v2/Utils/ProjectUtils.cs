using System;
using System.Collections.Generic;
using System.Linq;
using NY.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 分项层级、模板查找与工程标签的读法；节点取自当前打开工程的数据（GetInfosFunc 由工程数据设置）。
    /// </summary>
    static class ProjectUtils
    {
        /// <summary>
        /// While this is null, parents are never found and SearchLuoKuanTarget returns a result
        /// whose NewTarget is null.
        /// </summary>
        public static XFunc<List<Info>> GetInfosFunc { get; set; }

        /// <summary>
        /// Each call scans the whole list, so walking up d levels costs d full scans.
        /// </summary>
        private static Info GetParent(Info info) => info?.ParentId == null ? null : GetInfosFunc?.Invoke()?.Find(m => m.Id == info.ParentId);

        /// <summary>
        /// 统计表：Stat1、Stat2 与由下级汇总的分部、子分部、分项
        /// </summary>
        public static bool IsStatInfo(this Info info) => info.InfoType == InfoType.Stat1 || info.InfoType == InfoType.Stat2 || ProjectInfoTypes.StatTable.Contains(info.InfoType);

        /// <summary>
        /// 分项根：上级不是分项的分项表
        /// </summary>
        public static bool IsXiangGen(this Info info) => info.InfoType == InfoType.Xiang && GetParent(info)?.InfoType != InfoType.Xiang;

        /// <summary>
        /// 到最大层级还差几级：顶层节点为第 0 级，每向下一层加 1
        /// </summary>
        public static int GetDistanceToMax(this Info info, int maxLevel)
        {
            // A node two levels below the top with maxLevel 3 gives 1. A result of 0 or less means
            // the maximum level is reached.
            var level = 0;
            for (var m = GetParent(info); m != null; m = GetParent(m))
            {
                level++;
            }
            return maxLevel - level;
        }

        /// <summary>
        /// 最近一个带模板（MbUri）的上级分项；没有时为 null
        /// </summary>
        public static Info FindParentTemplateInfoXiang(Info info)
        {
            for (var m = GetParent(info); m != null; m = GetParent(m))
            {
                if (m.InfoType == InfoType.Xiang && !string.IsNullOrEmpty(m.MbUri))
                {
                    return m;
                }
            }
            return null;
        }

        /// <summary>
        /// 按模板路径找落款的目标表：先找用抄录模板（chaopu）建的表，再找用原模板（yuan）建的表；
        /// fbfxId、name 不为空时也要相同。没有时 NewTarget 为 null。
        /// </summary>
        public static LuoKuanSearchResult SearchLuoKuanTarget(string templateYuanCellPath, string fbfxId, string name, string templateChaopuCellPath)
        {
            // A null fbfxId or name means that filter is skipped. An empty string matches only
            // empty values. Deleted nodes are always excluded.
            var infos = GetInfosFunc?.Invoke()?.FindAll(m => !m.Deleted && (fbfxId == null || m.FbfxId == fbfxId) && (name == null || m.Name == name)) ?? new List<Info>();
            // Both matches ignore case. A chaopu match wins even if a yuan match comes earlier in
            // the list.
            var info = infos.Find(m => string.Equals(m.MbUri, templateChaopuCellPath, StringComparison.OrdinalIgnoreCase))
                ?? infos.Find(m => string.Equals(m.MbUri, templateYuanCellPath, StringComparison.OrdinalIgnoreCase));
            // Code is filled with the node Id, the same value as InfoId.
            return new LuoKuanSearchResult
            {
                NewTarget = info == null ? null : new LuoKuanSearchResult.Target { Info = info, InfoId = info.Id, ParentId = info.ParentId, Code = info.Id, Path = info.ProjectFilePath }
            };
        }

        public class LuoKuanSearchResult
        {
            public Target NewTarget { get; set; }

            public class Target
            {
                public Info Info { get; set; }
                public string InfoId { get; set; }
                public string ParentId { get; set; }
                public string Code { get; set; }
                public string Path { get; set; }
            }
        }

        /// <summary>
        /// 标签值的第一行
        /// </summary>
        public static string GetTagFirstValue(this TagValue tagValue) => tagValue?.Content?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
    }
}
