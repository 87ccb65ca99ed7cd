/*
 * Common-module exception with a numeric code. Every constructor except the deserializing one
 * publishes it through Publisher. Given a code other than 90001 and a message, it fills that
 * code's server message template with the message's comma-separated values. With code 90001 it
 * keeps the message verbatim. Only the code is written by GetObjectData.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.Utils;

namespace NORDABEX.UMS.Common
{
	[Serializable]
	public class CommonException : ApplicationException
	{
		/// <summary>
		/// Stays -1 when no code is supplied.
		/// </summary>
		private int intErrorCode = -1;
		private string strMessage;

		public int ErrorCode
		{
			get { return intErrorCode; }
			set { intErrorCode = value; }
		}

		public override string Message
		{
			get
			{
				if (strMessage != null)
					return strMessage;
				return base.Message;
			}
		}

		public CommonException()
		{
			Publisher.Publish(this);
		}

		public CommonException(string message) : base(message)
		{
			Publisher.Publish(this);
		}

		public CommonException(string message, Exception inner) : base(message, inner)
		{
			Publisher.Publish(this);
		}

		public CommonException(int errorCode, string message, Exception inner) : base(message, inner)
		{
			intErrorCode = errorCode;
			// 90001 skips the template lookup, so the caller's text is shown exactly as passed.
			if (intErrorCode != 90001)
			{
				strMessage = FormatMessage(Globalization.GetServerMessage(errorCode.ToString()), message);
			}
			else
			{
				strMessage = message;
			}
			Publisher.Publish(this);
		}

		public CommonException(int errorCode, string message) : base(message)
		{
			intErrorCode = errorCode;
			if (intErrorCode != 90001)
			{
				strMessage = FormatMessage(Globalization.GetServerMessage(errorCode.ToString()), message);
			}
			else
			{
				strMessage = message;
			}
			Publisher.Publish(this);
		}

		/// <summary>
		/// No message reaches the base and strMessage stays null, so Message returns the
		/// framework's default exception text.
		/// </summary>
		public CommonException(int errorCode)
		{
			intErrorCode = errorCode;

			Publisher.Publish(this);
		}

		/// <summary>
		/// Only the error code is restored, so strMessage comes back null and Message falls back to
		/// the base text.
		/// </summary>
		protected CommonException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry entry in info)
				if (entry.Name == "ExcpErrorCode")
					intErrorCode = (int)entry.Value;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ExcpErrorCode", intErrorCode);
		}

		private string FormatMessage(string message, string fieldInfo)
		{
			// A null template or field list yields an empty string, which Message returns as is
			// rather than the base text.
			if (message == null || fieldInfo == null)
				return "";

			string replaceText = "%%FIELD%%";
			// The values are not trimmed and each one replaces the next %%FIELD%% left to right.
			// For example, "%%FIELD%% to %%FIELD%%" with "A,B" gives "A to B". With "A" alone it
			// gives "A to %%FIELD%%".
			string[] fields = fieldInfo.Split(',');
			foreach (string fieldInfoValue in fields)
			{
				int startPosition = message.IndexOf(replaceText);
				if (startPosition > -1)
				{
					message = message.Remove(startPosition, replaceText.Length);
					message = message.Insert(startPosition, fieldInfoValue);
				}
			}
			return message;
		}
	}
}
