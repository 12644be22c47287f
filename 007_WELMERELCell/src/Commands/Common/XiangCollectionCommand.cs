/*
 * Holds the control plus delegates for the jian list and for the fbfx name, part name and number,
 * each evaluated only when invoked.
 */
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using System.Collections.Generic;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 构建子项检验汇总表
    /// </summary>
    public class XiangCollectionCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        public XFunc<List<JianItemModel>> GetJianListFunc { get; set; }
        public XFunc<string> GetFbfxNameFunc { get; set; }
        public XFunc<string> GetFbfxBuZiNameFunc { get; set; }
        public XFunc<string> GetFbfxNumberFunc { get; set; }

        /// <summary>
        /// Its virtual get-only properties return null unless a subclass overrides them.
        /// </summary>
        public class JianItemModel
        {
            public virtual XFunc<string> GetFbfxNameFunc { get; }
            public virtual XFunc<string> GetCapacityFunc { get; }

            public virtual string Name { get; }
            public virtual string CheckResult { get; }
            public virtual XFunc<double?> GetPassRateFunc { get; }
        }
    }
}
