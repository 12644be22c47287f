namespace FENSATRA.Api.Model
{
    /// <summary>
    /// Returned by the obsolete GetBulletin call.
    /// </summary>
    public class Bulletin
    {
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
    }
}
