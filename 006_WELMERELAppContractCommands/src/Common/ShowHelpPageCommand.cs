/*
 * Asks for a help view for one page, tied to an owner Form; the constructor sets both.
 */
using System;
using System.Windows.Forms;

namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 显示帮助页命令
    /// 用于某界面中直接调用总线，打开帮助视图，而不引用其控制反转资源，也避免来回重复创建视图
    /// </summary>
    public class ShowHelpPageCommand:NY.Common.Bus.Command
    {
        public ShowHelpPageCommand(Form form, PageType page)
        {
            this.Form = form;
            this.Page = page;
        }

        public Form Form { get; set; }
        
        public PageType Page { get; set; }

        /// <summary>
        /// No member has an explicit value, so each is numbered by its position from Relation = 0
        /// up to the last at 27. Inserting a member in the middle shifts every value after it,
        /// which matters wherever these values are stored or compared as numbers.
        /// </summary>
        public enum PageType
        {
            Relation,//关联页
            BatchBuildOriginalRecord,//批量创建原始记录页
            BatchBuildByd,//批量创建报告单
            BatchCollection,//批量采集
            PrintQuickly,//快速打印
            Print,//打印
            BatchExport,//成批导出
            Byd,//报告单
            OriginalRecord,//原始记录
            FastAdd,//快速新增
            CreateProjectDetails,//创建项目详细信息
            TagSetting,//标识设置
            AppSetting,//系统设置
            Random,//随机数
            JianSetting,//Jian设置
            SignleRandomSetting,//单个随机
            MutipleRandomSetting,//成组随机
            SpecialChar,//插入特殊字符
            ProjectExampleCreate,//创建工程示例模板页
            ProjectExampleTablesEdit,//工程示例表格编辑
            /// <summary>
            /// Value 20; the members from here on have no trailing description.
            /// </summary>
            Page108,
            CellArrangeSetting,
            Random2SettingForm,
            示例数,
            ReportCoverUsingAdvice,
            ExportDialog,
            编制报验单,
            界面_生成原始记录界面
        }
    }
}
