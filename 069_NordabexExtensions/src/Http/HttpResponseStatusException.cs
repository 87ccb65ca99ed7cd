/*
 * Exception that carries the HTTP status code of a failed response; RestApiHttpClient throws it
 * with the error body as the message. The int constructors cast to HttpStatusCode without
 * checking, so codes with no named member are kept as plain numbers. Serialization writes and
 * reads the code as an int under the StatusCode key, and that key must be the same in both places.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace Nordabex.Extensions.Http
{
    [Serializable]
    public class HttpResponseStatusException : Exception
    {
        public HttpStatusCode StatusCode { get; }

        public HttpResponseStatusException(int statusCode) : this((HttpStatusCode)statusCode)
        {
        }

        public HttpResponseStatusException(int statusCode, string message) : this((HttpStatusCode)statusCode, message)
        {
        }

        public HttpResponseStatusException(int statusCode, string message, Exception inner) : this((HttpStatusCode)statusCode, message, inner)
        {
        }

        /// <summary>
        /// No message is given, so Exception supplies its default message.
        /// </summary>
        public HttpResponseStatusException(HttpStatusCode statusCode)
        {
            this.StatusCode = statusCode;
        }

        public HttpResponseStatusException(HttpStatusCode statusCode, string message) : base(message)
        {
            this.StatusCode = statusCode;
        }

        public HttpResponseStatusException(HttpStatusCode statusCode, string message, Exception inner) : base(message, inner)
        {
            this.StatusCode = statusCode;
        }

        protected HttpResponseStatusException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) {
            this.StatusCode = (HttpStatusCode)info.GetInt32("StatusCode");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("StatusCode", (int)this.StatusCode);
        }
    }
}
