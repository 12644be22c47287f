namespace FENSATRA.Api.Utils
{
    /// <summary>
    /// Error body shape. Only Message is read when a 4xx or 5xx response is turned into an
    /// exception.
    /// </summary>
    class ApiErrorResult
    {
        public string Message { get; set; }
    }
}
