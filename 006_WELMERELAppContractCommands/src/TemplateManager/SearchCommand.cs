using System;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 在模板中搜索；每找到一个表格调用 ReceiveSearchedInfoCallback，CheckContinueFunc 返回 false 时停止
    /// </summary>
    public class SearchCommand : NY.Common.Bus.Command
    {
        public string Keywords { get; set; }

        /// <summary>
        /// SearchOnTitle and SearchOnCell choose where Keywords is matched: table titles, cell
        /// contents, or both.
        /// </summary>
        public bool SearchOnTitle { get; set; }

        public bool SearchOnCell { get; set; }

        public Action<Contract.Entities.Mbs.Info> ReceiveSearchedInfoCallback { get; set; }

        public XFunc<bool> CheckContinueFunc { get; set; }
    }
}
