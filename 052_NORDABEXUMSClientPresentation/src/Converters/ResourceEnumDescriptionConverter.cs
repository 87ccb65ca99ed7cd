/*
 * Shows the localized description of an enum value. The converter parameter supplies the enum
 * Type, and the bound value is parsed into that enum. The Description text on the matching field
 * is then used as a resource key for ResourceHolder. Failures end in null, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class ResourceEnumDescriptionConverter : ValueConverterMarkupExtension<ResourceEnumDescriptionConverter>
    {
        /// <summary>
        /// Holds the enum type taken from the parameter; it is written on each Convert call and
        /// read only within that call.
        /// </summary>
        private Type _enumType;

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return null;
            try
            {
                // A parameter that is not a Type leaves this null, and the resulting exception is
                // caught below, giving null.
                _enumType = parameter as Type;
                if (!_enumType.IsEnum)
                    return null;
                var valueStr = System.Convert.ToString(value);
                // Parsing ignores case and also accepts numeric strings.
                var valueEnum = Enum.Parse(_enumType, valueStr, true);
                return GetDescription(valueEnum);
            }
            catch
            {
                //// ignored
                return null;
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private string GetDescription(object enumValue)
        {
            if (enumValue == null)
                throw new ArgumentNullException(nameof(enumValue));
            try
            {
                var attribute = GetEnumDescriptionAttribute(enumValue as Enum);
                // Members without a Description attribute show their plain enum name.
                if (attribute == null)
                    return enumValue.ToString();
                // The description text is tried as a string resource and then as a message.
                var result = ResourceHolder.GetString(attribute.Description);
                if (string.IsNullOrEmpty(result))
                    result = ResourceHolder.GetMessage(attribute.Description);
                return result;
            }
            catch
            {
                //// ignored
                return null;
            }
        }

        private static DescriptionAttribute GetEnumDescriptionAttribute(Enum enumValue)
        {
            if (enumValue == null)
                throw new ArgumentException(nameof(enumValue));

            // A value with no matching field, such as an undefined number or a combination of
            // flags, makes GetField return null; the resulting exception is caught in
            // GetDescription, which returns null.
            var attributes = enumValue.GetType().GetField(enumValue.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false);
            
            if (attributes?.FirstOrDefault() is DescriptionAttribute attribute)
                return attribute;
            return null;
        }
    }
}
