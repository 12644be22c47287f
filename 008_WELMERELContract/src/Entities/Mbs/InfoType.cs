namespace WELMEREL.Contract.Entities.Mbs
{
    /// <summary>
    /// Kinds of template nodes, stored as numbers in the downloaded template files. The names are
    /// also the image keys of the template tree.
    /// </summary>
    public enum InfoType
    {
        Folder = 1,

        /// <summary>
        /// The table kinds keep the numbers of Templates.InfoType (which matches Projects.InfoType), because the forms
        /// cast template kinds to them by number: 检验批 2, 施工 3, 分部 4, 子分部 5, 分项 6, 质控 7, 安全 8, 观感 9
        /// (MbInfoTypes lists them in the same order as the project groups).
        /// </summary>
        Article = 2,
        JobInfo = 3,
        StateInfo = 4,
        ReportInfo = 5,
        End = 6,
        BidInfo = 7,
        WinBidInfo = 8,
        ChgInfo = 9,

        Table,
        CommonXiang,
        ReadMe,
        Catalog,
        Home,
        XmMb,
        BqMb,
        BagwMb,
        SzpdMb,
        WeatherMb,
        LiMb,
        ZiMb,
        XiangMb,
        Bu,
        规格书,

        /// <summary>
        /// Used by the forms; numbered on from the members above, so not the same value as Folder.
        /// </summary>
        目录
    }
}
