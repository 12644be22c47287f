/*
 * Carries the spreadsheet control plus delegates that return two item lists and two counts, so the
 * values are produced only when a caller invokes the delegates.
 */
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using System.Collections.Generic;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 构建部位检验汇总表
    /// </summary>
    public class BuZiCollectionCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        public XFunc<List<XiangItemModel>> GetXiangListFunc { get; set; }
        public XFunc<List<ZiItemModel>> GetZiListFunc { get; set; }
        public XFunc<int> GetXiangAmountFunc { get; set; }
        public XFunc<int> GetZiAmountFunc { get; set; }

        /// <summary>
        /// The nested models' properties are virtual and get-only with no initializer, so a plain
        /// instance returns null for every member. Real values come from subclasses that override
        /// them.
        /// </summary>
        public class XiangItemModel
        {
            public virtual XFunc<string> GetZiFbfxNameFunc { get; }
            public virtual XFunc<string> GetFbfxNameFunc { get; }

            public virtual XFunc<int> GetJianAmountFunc { get; }
            public virtual XFunc<double?> GetPassRateFunc { get; }
            public virtual string CheckResult { get; }
        }
        public class ZiItemModel
        {
            public virtual XFunc<string> GetFbfxNameFunc { get; }
            public virtual XFunc<int?> GetXiangAmountFunc { get; }
            public virtual XFunc<int> GetJianAmountFunc { get; }
            public virtual XFunc<double?> GetPassRateFunc { get; }
            public virtual string CheckResult { get; }
        }
    }
}
