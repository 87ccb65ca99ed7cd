/*
 * Exception type for message template errors. It offers the standard constructors: none, a
 * message, a message with an inner exception, and the protected constructor that restores it from
 * SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MessageTemplateException : Exception
    {
        public MessageTemplateException()
        {
        }

        public MessageTemplateException(string message) : base(message)
        {
        }

        public MessageTemplateException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected MessageTemplateException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
