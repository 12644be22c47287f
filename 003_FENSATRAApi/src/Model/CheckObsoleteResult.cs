namespace FENSATRA.Api.Model
{
    public class CheckObsoleteResult
    {
        public bool IsObsolete { get; set; }
    }
}
