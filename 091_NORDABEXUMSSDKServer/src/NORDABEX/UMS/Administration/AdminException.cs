/*
 * Administration exception that carries a numeric code and publishes itself through Publisher in
 * every constructor except the deserializing one. Constructors given a code and a message fill the
 * code's server message template with the message's comma-separated values. Code 90001 keeps the
 * message as given. The formatted message and the code are both serialized, each under its own
 * key.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.Utils;

namespace NORDABEX.UMS.Administration
{
	[Serializable()]
	public class AdminException : ApplicationException
	{
		#region Private Variables
		/// <summary>
		/// Stays -1 when a constructor takes no code.
		/// </summary>
		private int intErrorCode = -1;
		private string strMessage;
		#endregion
		#region Public Properties
		public int ErrorCode
		{ 
			get
			{
				return this.intErrorCode;
			}
			set
			{
				this.intErrorCode = value;
			}
		}
		public override string Message
		{
			get
			{
				if(strMessage != null)
					return strMessage;
				else
					return base.Message;
			}
		}
		#endregion
		#region Constructors
		public AdminException() 
		{
			Publisher.Publish(this);
		}

		public AdminException(string message) : base(message)
		{
			Publisher.Publish(this);
		}
		public AdminException(string message, Exception inner) : base(message, inner)
		{
			Publisher.Publish(this);
		}

		public AdminException(int errorCode, string message, Exception inner) : base(message, inner)
		{
			this.intErrorCode = errorCode;
			if(errorCode != 90001)
			{
				strMessage = FormatMessage(Globalization.GetServerMessage(errorCode.ToString()), message);
			}
			else
			{
				strMessage = message;
			}
			Publisher.Publish(this);
		}

		public AdminException(int errorCode, string message) : base(message)
		{
			this.intErrorCode = errorCode;
			if(intErrorCode != 90001)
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
		/// The text here comes from ExceptionResourceReader and goes to the base, so strMessage
		/// stays null and Message returns that text unformatted.
		/// </summary>
		public AdminException(int errorCode) : base(ExceptionResourceReader.GetServerMessage(errorCode.ToString()))
		{	
			this.intErrorCode = errorCode;
			Publisher.Publish(this);
		}

		/// <summary>
		/// Reads back both values written by GetObjectData. The code is found by scanning the
		/// entries, so it stays -1 if absent.
		/// </summary>
		public AdminException(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			strMessage = info.GetString("ExcpMessage");
			foreach(SerializationEntry entry in info)
				if(entry.Name == "ExcpErrorCode")
					this.intErrorCode = (int)entry.Value;
		}
		#endregion

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ExcpMessage", strMessage);
			info.AddValue("ExcpErrorCode", intErrorCode);
		}
		#region Helper functions
		/// <summary>
		/// A null template or field list gives an empty string, which Message returns instead of
		/// falling back to the base text. Example: "%%FIELD%% is required" with "Name" gives "Name
		/// is required". Surplus values are ignored.
		/// </summary>
		private string FormatMessage(string message, string fieldInfo)
		{
			if(message == null || fieldInfo == null)
				return "";

			string replaceText = "%%FIELD%%";
			string[] fields = fieldInfo.Split(',');
			foreach(string fieldInfoValue in fields)
			{
				int startPosition = message.IndexOf(replaceText);
				if(startPosition > -1)
				{
					message = message.Remove(startPosition, replaceText.Length);
					message = message.Insert(startPosition, fieldInfoValue);
				}
			}
			return message;
		}
		#endregion
	}
}
