namespace FENSATRA.Api.Model
{
    /// <summary>
    /// Returned by GetRealTimeInfo for a given client request index.
    /// </summary>
    public class RealTimeInfo
    {
        public PopUpMessageInfo PopUpMessage { get; set; }
        public PopUpWindowsInfo PopUpWindows { get; set; }
        public bool NeedOffline { get; set; }
        public string OfflineMessage { get; set; }
        public string OfflineButtonUrl { get; set; }

        public class PopUpWindowsInfo
        {
            public int Width { get; set; }
            public int Height { get; set; }
            public string Title { get; set; }
            public string Url { get; set; }
        }

        public class PopUpMessageInfo
        {
            /// <summary>
            /// Nullable here, unlike in PopUpWindowsInfo, so a missing size stays null instead of
            /// becoming 0.
            /// </summary>
            public int? Width { get; set; }
            public int? Height { get; set; }
            public string Title { get; set; }
            public string Summary { get; set; }
            public string Url { get; set; }
            public string ImageUrl { get; set; }
        }
    }


}
