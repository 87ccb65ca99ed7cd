/*
 * Application exception whose message can be looked up by numeric server code through
 * ExceptionResourceReader and then filled with caller-supplied values. Every constructor except
 * the deserialization one hands the instance to Publisher.Publish exactly once, because the
 * code-based constructors chain to the string-based ones. Publishing happens during construction,
 * before the exception is thrown.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.SDK.Common.Exceptions
{
	[Serializable()]
	public class SDKException : System.ApplicationException
	{
		public const string FIELD_REPLACE_PATTERN = "%%FIELD%%";
		public const char FIELD_SEPERATOR = ',';

		#region Consutructors
		public SDKException()
		{
			Publisher.Publish(this);
		}

		public SDKException(int ServerMessage) :
			this(ExceptionResourceReader.GetServerMessage(ServerMessage.ToString(CultureInfo.InvariantCulture)))
		{ }

		public SDKException(int ServerMessage, Exception innerException) : 
			this(ExceptionResourceReader.GetServerMessage(ServerMessage.ToString(CultureInfo.InvariantCulture)), innerException)
		{ }

		public SDKException(int errorcode, string message): this(GetMessage(errorcode, message))
		{ }
		public SDKException(string message) : base(message)
		{
			Publisher.Publish(this);
		}

		public SDKException(string message, Exception innerException) : base(message, innerException)
		{
			Publisher.Publish(this);
		}

		public SDKException(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}
		#endregion

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Fills each %%FIELD%% in the looked-up text, left to right, with the next comma-separated
		/// part of message. Example: "Field %%FIELD%% must be below %%FIELD%%" with "Age,120" gives
		/// "Field Age must be below 120". Parts are not trimmed, surplus parts are dropped and
		/// unfilled placeholders stay as they are.
		/// </summary>
		private static string GetMessage(int errorCode, string message)
		{
			string formatMessage = ExceptionResourceReader.GetServerMessage(errorCode.ToString(CultureInfo.InvariantCulture));
			// With no text for the code, the caller's message is used unchanged.
			if (string.IsNullOrEmpty(formatMessage))
				return message;

			if (string.IsNullOrEmpty(message))
				return formatMessage;

			var toReplace = FIELD_REPLACE_PATTERN;
			string[] fields = message.Split(FIELD_SEPERATOR);

			foreach (var field in fields)
			{
				var pos = formatMessage.IndexOf(toReplace);

				if (pos > -1)
				{
					formatMessage = formatMessage.Remove(pos, toReplace.Length);
					formatMessage = formatMessage.Insert(pos, field);
				}
			}

			return formatMessage;
		}
	}
}
