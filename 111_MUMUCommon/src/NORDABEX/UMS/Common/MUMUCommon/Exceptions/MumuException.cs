/*
 * Module-specific exception derived from ApplicationException. Each of its four constructors
 * passes its message, inner exception or serialization data straight to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.MUMUCommon.Exceptions
{
	public class MumuException: ApplicationException
	{
		public MumuException() {}

		public MumuException(string message) : base(message) { }

		public MumuException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Serialization constructor, used when the exception is rebuilt from serialized data.
		/// </summary>
		public MumuException(SerializationInfo si, StreamingContext sc) : base(si, sc) { }

	}
}
