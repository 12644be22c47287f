/*
 * Describes how to open a cell document: CellContentFunc supplies the bytes, and delegates let the
 * caller act around the open view's lifetime. AfterOpenCellAction and BeforeCloseCellAction are
 * handed a function typed XFunc<AxCell> instead of the control itself. Edit permission is asked
 * per cell through GetCellAllowChangeCommand, which yields an AllowChangeResult whose NextAction
 * takes a Form. ReturnContentSetAction and ReturnContentGetFunc move content bytes in and out.
 * ExactlyLocationInfo optionally names a target to locate after opening.
 */
using AxCELL50Lib;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using System;
using System.Windows.Forms;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 显示Cell命令
    /// </summary>
    public class ShowCellCommand : NY.Common.Bus.Command
    {
        public XFunc<byte[]> CellContentFunc { get; set; }

        public Action<XFunc<AxCell>> AfterOpenCellAction { get; set; }

        public Action<XFunc<AxCell>> BeforeCloseCellAction { get; set; }

        public bool AllowCompute { get; set; }

        public bool CellEditWhenNoDesign { get; set; }

        public XAction<AxCell, CellPosition> DoubleClickAction { get; set; }

        public XFunc<EditCommand, AxCell> GetEditCommand { get; set; }

        public XFunc<AllowChangeResult, AxCell, CellPosition> GetCellAllowChangeCommand { get; set; }

        public Action<byte[]> ReturnContentSetAction { get; set; }

        public XFunc<byte[]> ReturnContentGetFunc { get; set; }

        /// <summary>
        /// 打开后按文号和表格名称精确定位；为 null 时不定位
        /// </summary>
        public LocationInfo ExactlyLocationInfo { get; set; }

        /// <summary>
        /// All four fields are optional inputs; ByDocBh reads 0 and the strings read null when
        /// unset.
        /// </summary>
        public class LocationInfo
        {
            /// <summary>
            /// 文号
            /// </summary>
            public int ByDocBh { get; set; }

            public string ByCode { get; set; }

            public string ByInnerId { get; set; }

            public string InfoName { get; set; }
        }

        public class EditCommand
        {
            /// <summary>
            /// 允许修改
            /// </summary>
            public bool AllowChange { get; set; }

            /// <summary>
            /// 后续动作
            /// </summary>
            public XAction NextAction { get; set; }
        }

        public class AllowChangeResult
        {
            /// <summary>
            /// Leaves AllowChange false, so a result built this way denies the change unless
            /// AllowChange is set later.
            /// </summary>
            public AllowChangeResult()
            {
            }

            public AllowChangeResult(bool allowChange)
            {
                this.AllowChange = allowChange;
            }

            /// <summary>
            /// 允许修改
            /// </summary>
            public bool AllowChange { get; set; }

            /// <summary>
            /// 后续动作
            /// </summary>
            public Action<Form> NextAction { get; set; }
        }
    }
}
