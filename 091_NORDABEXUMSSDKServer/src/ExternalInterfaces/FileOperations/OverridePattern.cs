/*
 * Replaces a field value with a configured value when it matches one of a comma-separated list of
 * patterns, and converts the replacement to the field's data type. When the pattern is empty or
 * missing and a replacement is set, every value is replaced.
 */
using System;
using System.Xml;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using System.Globalization;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public class OverridePattern : IOverride
	{
		#region Fields

		private string strPattern;
		private string strReplaceValue;

		#endregion

		#region Constructor

		public OverridePattern()
		{
		}

		public OverridePattern(XmlNode node)
		{
			LoadOverride(node);
		}

		#endregion

		#region I-Override implementation

		public string Pattern
		{
			get { return strPattern; }
		}

		public string ReplaceValue
		{
			get { return strReplaceValue; }
		}

		public void LoadOverride(XmlNode ndoverride)
		{
			// Both the Pattern and ReplaceValue attributes must be present, since a missing
			// attribute gives null before Value is read.
			strPattern = ndoverride.Attributes["Pattern"].Value;
			strReplaceValue = ndoverride.Attributes["ReplaceValue"].Value;
		}

		public object ApplyOverride(object value, FieldDataType dataType)
		{
			if ((Pattern == null || Pattern == string.Empty) && ReplaceValue != null)
				return ConvertToType(ReplaceValue, dataType);

			string[] patterns = Pattern.Split(',');

			foreach (string pattern in patterns)
			{
				// string.Equals(object) is true only for a string with the same text, so pattern
				// "0" matches the string "0" but not the integer 0. With Pattern "N/A,-", the
				// value "-" is replaced.
				if (pattern.Equals(value))
					return ConvertToType(ReplaceValue, dataType);
			}

			return value;
		}

		#region Private methods

		private object ConvertToType(object value, FieldDataType dataType)
		{
			if (dataType == FieldDataType.String)
				return value.ToString();

			if (dataType == FieldDataType.Interger)
			{
				int intValue;

				if (Int32.TryParse(value.ToString(), out intValue))
					return intValue;
			}

			else if (dataType == FieldDataType.Decimal)
			{
				decimal decimalValue;

				if (decimal.TryParse(value.ToString(), out decimalValue))
					return decimalValue;
			}

			else if (dataType == FieldDataType.Currency)
			{
				decimal currencyValue;

				if (decimal.TryParse(value.ToString(), NumberStyles.Currency,
					CultureInfo.CurrentCulture.NumberFormat, out currencyValue))
					return currencyValue;
			}

			else if (dataType == FieldDataType.DateTime)
			{
				DateTime dateValue;

				if (DateTime.TryParse(value.ToString(), out dateValue))
					return dateValue;
			}

			else if (dataType == FieldDataType.Boolean)
			{
				bool boolValue;

				if (bool.TryParse(value.ToString(), out boolValue))
					return boolValue;
			}

			// Reached when a parse fails or the type has no case, so the replacement string is
			// returned unconverted.
			return value;
		}

		#endregion

		#endregion
	}
}
