namespace WELMEREL.Contract.Entities.Mbs
{
    /// <summary>
    /// Kinds of template nodes, stored as numbers in the downloaded template files. The names are
    /// also the image keys of the template tree.
    /// </summary>
    public enum InfoType
    {
        Folder = 1,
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
        StateInfo,
        ReportInfo,
        End,
        Article,
        JobInfo,
        BidInfo,
        WinBidInfo,
        ChgInfo,
        规格书,

        /// <summary>
        /// Used by the forms; numbered on from the members above, so not the same value as Folder.
        /// </summary>
        目录
    }
}
