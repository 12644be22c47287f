using System;
using System.Net;

namespace FENSATRA.Api.Exceptions
{
    /// <summary>
    /// Thrown for 5xx responses and for status codes outside 2xx, 4xx and 5xx.
    /// </summary>
    public class ServerException : Exception
    {
        public HttpStatusCode HttpStatusCode { get; set; }

        public ServerException(HttpStatusCode code, string message)
            : base(message)
        {
            HttpStatusCode = code;
        }
    }
}
