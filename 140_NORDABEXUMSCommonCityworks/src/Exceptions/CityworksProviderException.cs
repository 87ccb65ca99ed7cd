/*
 * Declares an ApplicationException subtype with no added state; its four constructors, including
 * the serialization constructor, pass their arguments unchanged to the base.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Exceptions
{
    public class CityworksProviderException : ApplicationException
    {
        public CityworksProviderException() : base() { }
        public CityworksProviderException(string message) : base(message) { }
        public CityworksProviderException(string message, Exception inner) : base(message, inner) { }
        public CityworksProviderException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
