namespace FENSATRA.Api.Utils
{
    /// <summary>
    /// The upper-cased name is part of the signed text, so renaming a member changes signatures.
    /// </summary>
    enum HttpMethod
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
