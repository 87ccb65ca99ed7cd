/*
 * Declares an ApplicationException subtype, marked for binary and data-contract serialization,
 * that adds no state; every constructor forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Exceptions
{
    [Serializable()]
    [DataContract]
    public class CityworksPersistException : ApplicationException
    {
        /// <summary>
        /// Calls only the base, so serialized output holds just the standard exception data.
        /// </summary>
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public CityworksPersistException() : base() { }
        public CityworksPersistException(string message) : base(message) { }
        public CityworksPersistException(string message, Exception inner) : base(message, inner) { }
        public CityworksPersistException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
