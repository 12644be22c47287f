namespace WELMEREL.AppContract.Commands.CopyManager.Models
{
    /// <summary>
    /// 节点类型
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// 文件夹
        /// </summary>
        Folder,
        /// <summary>
        /// 件
        /// </summary>
        Jian,
        /// <summary>
        /// 视
        /// </summary>
        Shi,
        /// <summary>
        /// 部
        /// </summary>
        Bu,
        /// <summary>
        /// 子
        /// </summary>
        Zi,
        /// <summary>
        /// 项
        /// </summary>
        Xiang,
        /// <summary>
        /// 总体控制
        /// </summary>
        Zlkz,
        /// <summary>
        /// 安全管理
        /// </summary>
        Aqgn,
        /// <summary>
        /// 共用要求
        /// </summary>
        Ggys,
        /// <summary>
        /// 工程表格的其它类型（与 Projects.InfoType 同名）
        /// </summary>
        TableHeaderInfo,
        BackupInfo,
        TjbInfo,
        OrdinaryInfo,
        CoverInfo,
        JszagInfo,
        JszagTableInfo,
        SpecialTableInfo,
        XiangInfo,
        /// <summary>
        /// 个人表格的类型（UserTables.InfoType 的 Home、Table、Table_*）
        /// </summary>
        Home,
        Device,
        Test,
        Other,
        Table,
        Inspection,
        Material,
        Record,
        /// <summary>
        /// 系统模板的类型（SystemTemplateForm 复制用）
        /// </summary>
        YuanTu,
        BianQian,
        BaGuWen,
        File,
        SzpdBao,
        Wu,
        Li
    }
}
