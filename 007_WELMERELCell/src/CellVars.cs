/*
 * Collects the variable names and global keys that cell sheets are looked up by, grouped in nested
 * classes by the kind of form that uses them. Most names follow a name[attribute] pattern with an
 * empty attribute, which NyCellUtils.TrySplitVarName splits at the first brackets. Several strings
 * repeat across groups, so different constants can reach the same sheet variable. Fields marked
 * const are copied into calling code when it is compiled, while static readonly fields are read at
 * run time, so changing a const value needs every caller rebuilt.
 */
namespace WELMEREL.Cell
{
    /// <summary>
    /// 单元格变量常量。
    /// </summary>
    public class CellVars
    {
        // 全局变量常量。
        public class GlobalVars
        {
            /// <summary>
            /// 检验评定记录数据。
            /// </summary>
            public const string JIAN_DATA_V2 = "global_jian_data_v2";

            /// <summary>
            /// 报验申请数据。
            /// </summary>
            public const string BAOYAN_DATA = "global_baoyan_data";

            /// <summary>
            /// 检验评定记录数据。
            /// </summary>
            public const string JIAN_DATA_V3 = "global_jian_data_v3";

            /// <summary>
            /// Global key for a fourth data version; JIAN_DATA_V2 and JIAN_DATA_V3 above carry the
            /// same summary, so only the suffix tells the versions apart.
            /// </summary>
            public const string JIAN_DATA_V4 = "global_jian_data_v4";
        }

        // 表格变量定义。
        public class CellVar
        {
            /// <summary>
            /// 分部工程名称。
            /// </summary>
            public static readonly string FbZfbGcmc = "分部(子分部)工程名称[]";

            /// <summary>
            /// 分部工程名称。
            /// </summary>
            public static readonly string FxGcmc = "分项工程名称[]";

            /// <summary>
            /// 混凝土强度等级。
            /// </summary>
            public static readonly string JDDJ = "强度等级[]";
        }

        // 报验单变量常量。
        public class BaoYanVars
        {
            /// <summary>
            /// 报验单表格区域的变量，表格名称表于工作名称。
            /// </summary>
            public const string TABLE_NAME = "e901";

            /// <summary>
            /// 报验单表格区域的变量，表格名称表于工作名称。
            /// </summary>
            public const string WORK_NAME = "e902";
        }

        // 区域变量定义。
        public class AreaVar
        {
            /// <summary>
            /// 每组强度值。
            /// </summary>
            public static readonly string MZJDZ = "每组强度值[]";
        }

        // 检验单变量常量。
        public class JianVars
        {
            /// <summary>
            /// 检验批容量。
            /// </summary>
            public const string CELLVAR_CAPATION = "检验批容量[]";

            /// <summary>
            /// 平均合格率变量名称。
            /// </summary>
            public const string CELLVAR_PZHGL = "平均合格率[]";

            /// <summary>
            /// 平均合格率变量名称。
            /// </summary>
            public const string CELLVAR_PZHGL_WZ = "平均合格率[位置标记]";
        }

        // 合格率变量常量。
        public class HGLVars
        {
            /// <summary>
            /// 平均合格率位置变量名称。
            /// </summary>
            public const string PZHGLWZ0 = "平均合格率位置[0]";

            /// <summary>
            /// 平均合格率位置变量。
            /// </summary>
            public const string PZHGLWZ = "平均合格率位置";

            /// <summary>
            /// 合格率位置变量。
            /// </summary>
            public const string HGLWZ = "合格率位置";
        }

        // 预检、验收、汇总表表格共同使用的单元格变量。
        public class XiangCollectionVars
        {
            /// <summary>
            /// 合格率 50%
            /// </summary>
            public const string AREAVAR_PASS_RATE = "合格率[]";

            /// <summary>
            /// 合格率不带百分号
            /// </summary>
            public const string AREAVAR_PASS_RATE_WITHOUT_SIGN = "合格率不带百分号[]";

            /// <summary>
            /// 序号 1.
            /// </summary>
            public static readonly string AREAVAR_XH = "序号[]";

            /// <summary>
            /// 检验批名称 混凝土预制桩厂外运输及吊装
            /// </summary>
            public static readonly string AREAVAR_JYPMC = "检验批名称[]";

            /// <summary>
            /// 检验批容量 3根(节)
            /// </summary>
            public static readonly string AREAVAR_JYPRL = "检验批容量[]";

            /// <summary>
            /// 部位/区段 XXX；
            /// </summary>
            public static readonly string AREAVAR_PART = "部位/区段[]";

            // NOTE，「施工单位检查结果[]」和「施工单位检查评定结果[]」，都是代表同一个意思，
            // 作为变量名称，不需在区分它们，原来在预检里的变量会改成「施工单位检查结果[]」，
            // 验收的和汇总表的变量保持原有名称「施工单位检查评定结果[]」。
            // 现暗定如下：
            // 预检：施工单位检查结果 => 施工单位检查结果2
            // 验收：施工单位检查评定结果 => 施工单位检查结果1
            // 汇总表：施工单位检查评定结果 => 施工单位检查结果1
            public static readonly string AREAVAR_CHECK_RESULT2 = "施工单位检查结果[]";
            /// <summary>
            /// This value is identical to BuZiCollectionVars.AREAVAR_CHECK_RESULT, so both
            /// constants locate the same variable, while AREAVAR_CHECK_RESULT2 above is a different
            /// string and never matches it.
            /// </summary>
            public static readonly string AREAVAR_CHECK_RESULT1 = "施工单位检查评定结果[]";

            /// <summary>
            /// 分部(子分部)工程名称
            /// </summary>
            public const string CELLVAR_BU_ZI_NAME = "分部(子分部)工程名称[]";

            /// <summary>
            /// 分项工程工程量
            /// </summary>
            public const string CELLVAR_JIAN_CAPACITY_TOTAL = "分项工程工程量[]";

            /// <summary>
            /// 检验批数量
            /// </summary>
            public const string CELLVAR_JIAN_AMOUNT = "检验批数量[]";

            /// <summary>
            /// 编号
            /// </summary>
            public const string CELLVAR_BH = "编号[]";

            /// <summary>
            /// 编号二
            /// </summary>
            public const string CELLVAR_BH2 = "编号二[]";

            /// <summary>
            /// 平均合格率
            /// </summary>
            public const string CELLVAR_AVERAGE_PASS_RATE = "汇总表平均合格率[]";

            /// <summary>
            /// 平均合格率不带百分号
            /// </summary>
            public const string CELLVAR_AVERAGE_PASS_RATE_WITHOUT_SIGN = "汇总表平均合格率不带百分号[]";
        }

        // 不预项目部涉及的单元格变量。
        public class BuZiCollectionVars
        {
            /// <summary>
            /// 合格率 50%
            /// </summary>
            public const string AREAVAR_PASS_RATE = "合格率[]";

            /// <summary>
            /// 合格率不带百分号
            /// </summary>
            public const string AREAVAR_PASS_RATE_WITHOUT_SIGN = "合格率不带百分号[]";

            /// <summary>
            /// 序号 1.
            /// </summary>
            public static readonly string AREAVAR_XH = "序号[]";

            /// <summary>
            /// 子分部工程名称 混凝土预制桩厂外运输及吊装
            /// </summary>
            public static readonly string AREAVAR_ZI = "子分部工程名称[]";

            /// <summary>
            /// 分项工程名称 混凝土预制桩厂外运输及吊装
            /// </summary>
            public static readonly string AREAVAR_XIANG = "分项工程名称[]";

            /// <summary>
            /// 检验批数量 80
            /// </summary>
            public static readonly string AREAVAR_JIAN_AMOUNT = "检验批数量[]";

            /// <summary>
            /// 分部(子分部)分项工程数量 80
            /// </summary>
            public static readonly string AREAVAR_XIANG_AMOUNT = "分部(子分部)分项工程数量[]";

            /// <summary>
            /// 合格率 100.00 ％
            /// </summary>
            public static readonly string AREAVAR_CHECK_RESULT = "施工单位检查评定结果[]";

            /// <summary>
            /// 分项工程数量。
            /// </summary>
            public const string CELLVAR_XIANG_AMOUNT = "分项工程数量[]";

            /// <summary>
            /// 子分部工程数量。
            /// </summary>
            public const string CELLVAR_ZI_AMOUNT = "子分部工程数量[]";


            /// <summary>
            /// 平均合格率
            /// </summary>
            public const string CELLVAR_AVERAGE_PASS_RATE = "汇总表平均合格率[]";

            /// <summary>
            /// 平均合格率不带百分号
            /// </summary>
            public const string CELLVAR_AVERAGE_PASS_RATE_WITHOUT_SIGN = "汇总表平均合格率不带百分号[]";
        }

        // 预检、验收、汇总表表格共同使用的单元格变量。
        public class YuanCommon
        {
            // 区域
            public const string AREAVAR_BH = "编号[]";
            /// <summary>
            /// Area variables, as the comment above marks them; AREAVAR_BH has the same text as
            /// XiangCollectionVars.CELLVAR_BH and so finds the same variable.
            /// </summary>
            public const string AREAVAR_XM = "验收项目[]";
            public const string AREAVAR_BW = "验收部位[]";
            /// <summary>
            /// AREAVAR_RESULT shares the prefix of the numbered YuanNingBo result names but has no
            /// digit, so the two groups name different variables.
            /// </summary>
            public const string AREAVAR_RESULT = "验收情况记录[]";

            // 单格
            public const string CELLVAR_PAGE_TOTAL = "总共页[]"; // 页数。
            /// <summary>
            /// The page, name and number constants here repeat the text of the matching YuanNingBo
            /// constants, so either class finds the same variables.
            /// </summary>
            public const string CELLVAR_PAGE_INDEX = "第几页[]"; // 页数。
            public const string CELLVAR_JIAN_NAME = "检验批名称[]";
            /// <summary>
            /// Among these groups only YuanCommon defines the catalogue-name, part and date
            /// variables; YuanNingBo has no counterpart for them.
            /// </summary>
            public const string CELLVAR_JIAN_CATEGORY_NAME = "检验批目录名称[]";
            public const string CELLVAR_JIAN_PART = "检验批部位[]";
            public const string CELLVAR_JIAN_NUMBER = "检验批编号[]";
            public const string CELLVAR_DATE = "验收日期[]"; // 签字  2020-05-30
        }

        // 通用宁波检验批单元格变量。
        public class YuanNingBo
        {
            // 含主控项目
            public const string AREAVAR_PRIMARY_NUMBER = "验收规范条文编号1[]";
            /// <summary>
            /// Primary-item area names carry the digit 1 while the ones below carry 2, which keeps
            /// the two sets of rule numbers and item names apart within one sheet.
            /// </summary>
            public const string AREAVAR_PRIMARY_NAME = "验收项目1[]";
            /// <summary>
            /// Unlike the other area names in this group, this one has no digit suffix, so only one
            /// such name exists here.
            /// </summary>
            public const string AREAVAR_PRIMARY_RESULT = "检查部位及验收情况[]";

            // 区域
            public const string AREAVAR_NUMBER = "验收规范条文编号2[]";
            /// <summary>
            /// This text differs from YuanCommon.AREAVAR_XM only by the digit 2, so the two
            /// constants never match the same variable.
            /// </summary>
            public const string AREAVAR_NAME = "验收项目2[]";

            /// <summary>
            /// Parts and records come in six numbered pairs, 1 to 6, and each name differs from its
            /// neighbours only in the digit before the brackets.
            /// </summary>
            public const string AREAVAR_PART1 = "验收部位1[]";
            public const string AREAVAR_RESULT1 = "验收情况记录1[]";

            public const string AREAVAR_PART2 = "验收部位2[]";
            public const string AREAVAR_RESULT2 = "验收情况记录2[]";

            public const string AREAVAR_PART3 = "验收部位3[]";
            public const string AREAVAR_RESULT3 = "验收情况记录3[]";

            public const string AREAVAR_PART4 = "验收部位4[]";
            public const string AREAVAR_RESULT4 = "验收情况记录4[]";

            public const string AREAVAR_PART5 = "验收部位5[]";
            public const string AREAVAR_RESULT5 = "验收情况记录5[]";

            public const string AREAVAR_PART6 = "验收部位6[]";
            /// <summary>
            /// Six pairs is the most this group defines; a form with a seventh region has no
            /// constant here.
            /// </summary>
            public const string AREAVAR_RESULT6 = "验收情况记录6[]";

            // 单格
            public const string CELLVAR_PAGE_TOTAL = "总共页[]"; // 页数。
            public const string CELLVAR_PAGE_INDEX = "第几页[]"; // 页数。
            public const string CELLVAR_JIAN_NAME = "检验批名称[]";
            public const string CELLVAR_JIAN_NUMBER = "检验批编号[]";
            /// <summary>
            /// This has the same text as XiangCollectionVars.CELLVAR_BU_ZI_NAME and
            /// CellVar.FbZfbGcmc, and CELLVAR_XIANG_NAME below matches CellVar.FxGcmc and
            /// BuZiCollectionVars.AREAVAR_XIANG.
            /// </summary>
            public const string CELLVAR_BU_ZI_NAME = "分部(子分部)工程名称[]";
            public const string CELLVAR_XIANG_NAME = "分项工程名称[]";
        }
    }
}
