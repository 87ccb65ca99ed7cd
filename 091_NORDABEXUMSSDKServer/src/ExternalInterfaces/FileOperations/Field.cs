/*
 * Describes one column of a file layout, loaded from a Field element of the configuration, and
 * converts values as they pass through it. Setting Value runs one of two pipelines, chosen by
 * Direction. Export turns the value into text through decryption, override, formatting, padding,
 * truncation to Size and optional encryption. Import decrypts, applies the override, converts the
 * text to the configured data type and optionally encrypts. The getter returns only this converted
 * result, so readers and writers use the setter as the conversion step.
 */
using System;
using System.Xml;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    using NORDABEX.UMS.Shared.Models.FileConfiguration;

    using Nordabex.Ums.Security.Cryptography;

    public class Field : IField
    {
        private object _value;

        public Field() {}

        /// <summary>
        /// Direction is set before LoadField so that later Value assignments pick the right
        /// pipeline. The parameterless constructor leaves every property at its default.
        /// </summary>
        public Field(XmlNode field, XmlNamespaceManager nsmgr, FileDirection direction)
        {
            this.Direction = direction;
            LoadField(field, nsmgr);
        }

        public string Name { get; private set; }

        public string MappingName { get; private set; }

        public FieldDataType DataType { get; private set; }

        public string Formatter { get; private set; }

        public bool IsOverride { get; private set; }

        public int StartPosition { get; private set; }

        public int Size { get; private set; }

        public IPadding Padding { get; private set; }

        public IOverride OverridePattern { get; private set; }

        public CryptoProviderEnum Crypto { get; private set; }

        public FileDirection Direction { get; private set; }

        public bool IsTrackingField { get; private set; }

        public bool IsSpecialField { get; private set; }

        public bool IsExport
        {
            get { return Direction == FileDirection.Export; }
        }

        public bool QuoteString { get; private set; }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (this.IsExport)
                    this._value = ApplyExportDataRules(value);
                else
                    this._value = ApplyImportDataRules(value);
            }
        }

        /// <summary>
        /// Name, MappingName, Size and StartPosition are required. A missing attribute fails on
        /// .Value, and a non-numeric Size or StartPosition makes int.Parse throw. DataType,
        /// Formatter, CryptoProvider and the flags are optional.
        /// </summary>
        public void LoadField(XmlNode field, XmlNamespaceManager nsmgr)
        {
            XmlAttribute attribute = null;

            this.Name = field.Attributes["Name"].Value;
            this.MappingName = field.Attributes["MappingName"].Value;
            this.DataType = this.ParseDataType(field.Attributes["DataType"]);

            attribute = field.Attributes["Formatter"];
            this.Formatter = attribute == null ? string.Empty : attribute.Value;

            attribute = field.Attributes["IsOverride"];
            this.IsOverride = (attribute != null && bool.Parse(attribute.Value));

            this.Size = int.Parse(field.Attributes["Size"].Value);
            this.StartPosition = int.Parse(field.Attributes["StartPosition"].Value);
            this.Crypto = this.ParseCryptoProvider(field.Attributes["CryptoProvider"]);

            attribute = field.Attributes["IsTrackingField"];
            this.IsTrackingField = attribute != null && bool.Parse(attribute.Value);

            attribute = field.Attributes["QuoteString"];
            // QuoteString defaults to true when the attribute is absent, unlike IsOverride and
            // IsTrackingField, which default to false.
            this.QuoteString = attribute == null || bool.Parse(attribute.Value);

            // Padding and Override are optional child elements; without them Padding and
            // OverridePattern stay null and the value rules skip those steps.
            XmlNode node = field.SelectSingleNode("ums:Padding", nsmgr);
            if (node != null)
                this.Padding = new Padding(node);

            node = field.SelectSingleNode("ums:Override", nsmgr);
            if (node != null)
                this.OverridePattern = new OverridePattern(node);
        }

        /// <summary>
        /// Compares the attribute text exactly and case-sensitively with each enum name, so the
        /// configuration must match the member names as written; a missing or unknown value gives
        /// None.
        /// </summary>
        private FieldDataType ParseDataType(XmlAttribute dataType)
        {
            if (dataType == null)
                return FieldDataType.None;

            if (dataType.Value == FieldDataType.Interger.ToString())
                return FieldDataType.Interger;

            if (dataType.Value == FieldDataType.Decimal.ToString())
                return FieldDataType.Decimal;

            if (dataType.Value == FieldDataType.DateTime.ToString())
                return FieldDataType.DateTime;

            if (dataType.Value == FieldDataType.Currency.ToString())
                return FieldDataType.Currency;

            if (dataType.Value == FieldDataType.String.ToString())
                return FieldDataType.String;

            if (dataType.Value == FieldDataType.Boolean.ToString())
                return FieldDataType.Boolean;
            
            if (dataType.Value == FieldDataType.Custom.ToString())
                return FieldDataType.Custom;

            return FieldDataType.None;
        }

        /// <summary>
        /// Only the exact names Encrypt and Decrypt are recognised; anything else, or no attribute,
        /// means no cryptography.
        /// </summary>
        private CryptoProviderEnum ParseCryptoProvider(XmlAttribute provider)
        {
            if (provider == null)
                return CryptoProviderEnum.None;

            if (provider.Value == CryptoProviderEnum.Encrypt.ToString())
                return CryptoProviderEnum.Encrypt;

            if (provider.Value == CryptoProviderEnum.Decrypt.ToString())
                return CryptoProviderEnum.Decrypt;

            return CryptoProviderEnum.None;
        }

        private string ApplyExportDataRules(object value)
        {
            if (this.Crypto == CryptoProviderEnum.Decrypt)
            {
                value = this.Decrypt(value);
            }

            if (this.IsOverride && this.OverridePattern != null)
                value = this.OverridePattern.ApplyOverride(value, this.DataType);

            // Formatting is used only when a Formatter is configured; otherwise the value's
            // ToString is taken as is.
            string strFormattedValue;
            if (!string.IsNullOrEmpty(this.Formatter))
                strFormattedValue = this.ApplyExportFormat(value);
            else
                strFormattedValue = value.ToString();

            // Padding runs before the length check, so anything it adds also counts toward Size.
            if (this.Padding != null)
                strFormattedValue = this.Padding.ApplyPadding(strFormattedValue, this.Size);

            // Text longer than Size is cut to its first Size characters and returned directly, so
            // Size 3 turns "ABCDE" into "ABC". The Encrypt step runs only for text within Size.
            if (strFormattedValue.Length > this.Size)
                return strFormattedValue.Substring(0, this.Size);
            else
            {
                if(this.Crypto==CryptoProviderEnum.Encrypt)
                    strFormattedValue = this.Encrypt(strFormattedValue);
                return strFormattedValue;
            }            
        }

        /// <summary>
        /// The Formatter is applied only to a DateTime value in a DateTime field or to a decimal
        /// value in a Currency field. For example, Formatter "0.00" turns 3.5m into "3.50" under a
        /// culture that uses '.' as the separator. Every other combination falls back to ToString.
        /// </summary>
        private string ApplyExportFormat(object value)
        {
            if (this.DataType == FieldDataType.DateTime && value is DateTime)
                return ((DateTime)value).ToString(this.Formatter);
            else if (this.DataType == FieldDataType.Currency && value is decimal)
                return ((decimal)value).ToString(this.Formatter);
            else
                return value.ToString();
        }

        /// <summary>
        /// Takes a byte array as is, or reads a string as Base64, so a string that is not valid
        /// Base64 makes Convert.FromBase64String throw FormatException. Null stays null and other
        /// types pass through unchanged. An empty buffer gives an empty string without calling the
        /// crypto provider.
        /// </summary>
        private object Decrypt(object value)
        {
            if (value == null)
                return null;

            byte[] bBuffer = null;

            if (value is byte[])
                bBuffer = (byte[]) value;

            if (value is string)
                bBuffer = Convert.FromBase64String((string)value);

            if (bBuffer == null)
                return value;

            if (bBuffer.Length == 0)
                return string.Empty;

            using (TripleDesCryptography crypto = new TripleDesCryptography())
            {
                return crypto.Decrypt(bBuffer);
            }
        }

        /// <summary>
        /// Only strings and byte arrays are encrypted, and a byte array is first turned into text
        /// with Encoding.Default. Null and any other type give null. The encrypted bytes come back
        /// as Base64 text.
        /// </summary>
        private string Encrypt(object value)
        {
            if (value == null)
                return null;

            string strStringToEncrypt = null;

            if (value is String)
                strStringToEncrypt = (String)value;
            else if (value is byte[])
                strStringToEncrypt = System.Text.Encoding.Default.GetString((byte[])value);

            if (strStringToEncrypt == null)
                return null;

            using(TripleDesCryptography crypto = new TripleDesCryptography())
            {
                return Convert.ToBase64String(crypto.Encrypt(strStringToEncrypt));
            }
        }

        /// <summary>
        /// The override is always applied with FieldDataType.String, whatever the field's DataType.
        /// Only afterwards does ChangeDataType produce the typed result.
        /// </summary>
        private object ApplyImportDataRules(object value)
        {
            if (this.Crypto == CryptoProviderEnum.Decrypt)
            {
                value = this.Decrypt(value);
            }

            if (this.IsOverride && this.OverridePattern != null)
                value = this.OverridePattern.ApplyOverride(value, FieldDataType.String);

            value = ChangeDataType(value);

            if (this.Crypto == CryptoProviderEnum.Encrypt)
            {
                value = this.Encrypt(value);
            }

            return value;
        }

        /// <summary>
        /// Converts the value to the field's DataType, and a failed parse returns null rather than
        /// throwing. None, Custom or an unrecognised type also give null. Strings are trimmed, so "
        /// abc " becomes "abc".
        /// </summary>
        private object ChangeDataType(object value)
        {
            if (value == null)
                return null;

            if (this.DataType == FieldDataType.String)
                return value.ToString().Trim();
            else if (this.DataType == FieldDataType.Interger)
            {
                int intReturnValue;
                if (int.TryParse(value.ToString(), out intReturnValue))
                    return intReturnValue;
                else
                    return null;
            }
            else if (this.DataType == FieldDataType.Decimal)
            {
                decimal decReturnValue;
                if (decimal.TryParse(value.ToString(), out decReturnValue))
                    return decReturnValue;
                else
                    return null;
            }
            else if (this.DataType == FieldDataType.Currency)
            {
                decimal decReturnValue;
                // Currency parsing allows the current culture's symbol and group separators, so
                // under en-US "$1,234.50" becomes 1234.50.
                if (decimal.TryParse(value.ToString(), System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out decReturnValue))
                    return decReturnValue;
                else
                    return null;
            }
            else if (this.DataType == FieldDataType.DateTime)
            {
                DateTime dtmReturnValue;
                // Without a Formatter, any text that DateTime.TryParse accepts under the current
                // culture is taken. With one, the text must match the Formatter exactly under the
                // invariant culture.
                if (string.IsNullOrEmpty(this.Formatter))
                {
                    if (DateTime.TryParse(value.ToString(), out dtmReturnValue))
                        return dtmReturnValue;
                }
                else
                {
                    if (DateTime.TryParseExact(value.ToString(), this.Formatter, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtmReturnValue))
                        return dtmReturnValue;
                }
                return null;
            }
            else if (this.DataType == FieldDataType.Boolean)
            {
                bool blnReturnValue;
                if (bool.TryParse(value.ToString(), out blnReturnValue))
                    return blnReturnValue;
                else
                    return null;
            }
            else
                return null;
        }
    }
}
