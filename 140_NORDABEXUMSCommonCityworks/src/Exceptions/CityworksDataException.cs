/*
 * Declares an ApplicationException subtype with no added state; its constructors forward to the
 * base unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Exceptions
{
    public class CityworksDataException : ApplicationException
    {
        /// <summary>
        /// Overriding only to call the base means serialization stores exactly the base exception's
        /// message, inner exception and other standard data.
        /// </summary>
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public CityworksDataException() : base() { }
        public CityworksDataException(string message) : base(message) { }
        public CityworksDataException(string message, Exception inner) : base(message, inner) { }
        public CityworksDataException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
