using System;
using System.Net;

namespace FENSATRA.Api.Exceptions
{
    /// <summary>
    /// Thrown for 4xx responses other than 409. Message holds the server's error text.
    /// </summary>
    public class RequestException : Exception
    {
        public HttpStatusCode HttpStatusCode { get; set; }

        public RequestException(HttpStatusCode code, string message)
            : base(message)
        {
            HttpStatusCode = code;
        }
    }
}
