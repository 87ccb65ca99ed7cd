/*
 * Declares an exception with no added state whose constructors forward to the base. It derives
 * from Exception directly, unlike the other exception types above, so a catch of
 * ApplicationException does not catch it.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Exceptions
{
    [DataContract]
    public class UmsCityworksTokenException : Exception
    {


        public UmsCityworksTokenException() : base()
        {
        }


        public UmsCityworksTokenException(string message) : base(message)
        {
        }


        public UmsCityworksTokenException(string message, Exception innerException) : base(message, innerException)
        {
        }


        public UmsCityworksTokenException(SerializationInfo si, StreamingContext sc) : base(si, sc)
        {
        }



    }
}
