using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NORDABEX.UMS.SoftwareUpdate.Shared.Exceptions
{
    /// <summary>
    /// Exception for software update failures where rethrowing is not an option.
    /// </summary>
    public class SoftwareUpdateException : Exception
    {
        public SoftwareUpdateException()
        {
            // Nothing to do.
        }

        public SoftwareUpdateException(string message) : base(message)
        {
            // Nothing to do.
        }

        public SoftwareUpdateException(string message, Exception inner) : base(message, inner)
        {
            // Nothing to do.
        }

        /// <summary>
        /// Lets the exception be rebuilt when it crosses a serialization boundary.
        /// </summary>
        public SoftwareUpdateException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Nothing to do.
        }
    }
}
