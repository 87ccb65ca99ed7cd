/*
 * Declares an ApplicationException subtype that adds no state or behavior; its four constructors
 * pass their arguments straight to the base, so callers can catch this failure type apart from
 * others.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Exceptions
{
    public class CityworksDataConnectionException : ApplicationException
    {
        public CityworksDataConnectionException() : base() { }
        public CityworksDataConnectionException(string message) : base(message) { }
        public CityworksDataConnectionException(string message, Exception inner) : base(message, inner) { }
        public CityworksDataConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
