/*
 * Shared fixed values: an email subject length limit, an error message size, a date format string,
 * lower and upper date bounds, and the Unix epoch in UTC.
 */
using System;


namespace NORDABEX.UMS.SDK.Common.Utils
{
	public static class DataConstants
	{
		public const int EmailSubjectLengthLimit = 78;
		public static int ErrorMessageSize
		{
			get
			{
				return 1024;
			}
		}

		/// <summary>
		/// HH gives a 24-hour clock, and fff gives three digits of fractional seconds.
		/// </summary>
		public static String SQLDateFormat
		{
			get
			{
				return "yyyy-MM-dd HH:mm:ss.fff";
			}
		}
		/// <summary>
		/// These are built once at type initialization. DateTime is a value type, so each caller
		/// gets its own copy.
		/// </summary>
		private readonly static DateTime _sqlMinDate = new DateTime(1900, 1, 1, 0, 0, 0);
		private readonly static DateTime _sqlMaxDate = new DateTime(2079, 6, 6, 23, 59, 0);

		public static DateTime SQLMinDate
		{
			get
			{
				return _sqlMinDate;
			}
		}

		public static DateTime SQLMaxDate
		{
			get
			{
				return _sqlMaxDate;
			}
		}
		private readonly static DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static DateTime Epoch
		{
			get
			{
				return _epoch;
			}
		}
	}
}
