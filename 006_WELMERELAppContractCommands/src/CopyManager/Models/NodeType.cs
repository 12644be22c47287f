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
        Ggys
    }
}
